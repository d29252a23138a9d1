using EvraTix.Common.Singleton;

public class GameManager : SingletonPersistant<GameManager>
{
    public int grenadePrice = 100;

    /// <summary>
    /// The level chosen in the menu, carried into the level. Levels count from 1.
    /// </summary>
    public int SelectedLevelIndex { get; set; } = 1;
}
