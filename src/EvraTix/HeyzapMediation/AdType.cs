namespace EvraTix.HeyzapMediation
{
	/// <summary>
	/// The kind of ad ShowAdOnEnable asks for; only Static and Video are handled there.
	/// </summary>
	public enum AdType
	{
		Static, Video, Reward
	}

	/// <summary>
	/// Placements; each is fetched and shown under its enum name.
	/// </summary>
	public enum AdTags
	{
		Settings, Pause, LevelSelect, GameOver, GameWin
	}
}
