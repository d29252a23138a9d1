using UnityEngine;

/// <summary>
/// Balances and level records, kept in PlayerPrefs under their own names.
/// </summary>
public static class PlayerData
{
    public static int Primary_Currency
    {
        get => PlayerPrefs.GetInt(nameof(Primary_Currency));
        set => PlayerPrefs.SetInt(nameof(Primary_Currency), value);
    }

    public static int Secondary_Currency
    {
        get => PlayerPrefs.GetInt(nameof(Secondary_Currency));
        set => PlayerPrefs.SetInt(nameof(Secondary_Currency), value);
    }

    public static int Grenades_Avaiable
    {
        get => PlayerPrefs.GetInt(nameof(Grenades_Avaiable));
        set => PlayerPrefs.SetInt(nameof(Grenades_Avaiable), value);
    }

    public static int MedKits_Avaiable
    {
        get => PlayerPrefs.GetInt(nameof(MedKits_Avaiable));
        set => PlayerPrefs.SetInt(nameof(MedKits_Avaiable), value);
    }

    /// <summary>
    /// The gate of a level: level 1 is always open, level n once level n-1 is recorded completed.
    /// </summary>
    public static bool Is_Level_Completed(int level)
    {
        return level == 1 || PlayerPrefs.GetInt("Level_Completed_" + (level - 1)) != 0;
    }

    public static void Set_Level_Completed(int level)
    {
        PlayerPrefs.SetInt("Level_Completed_" + level, 1);
    }
}
