using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public enum MenuState
    {
        Main,
        Settings,
        Level_Selection,
        PrimaryCurrencyShop,
        SecondaryCurrencyShop,
        Arsenal,
        Level_Loading,
        BuyMedKit,
        BuyGrenades,
        Exit
    }

    public static MenuManager Instance;

    /// <summary>
    /// Set when a level asks for level select, so the menu opens there instead of on Main.
    /// </summary>
    public static bool openOnLevelSelection;

    /// <summary>
    /// One panel per MenuState, in the order of the enum.
    /// </summary>
    public GameObject[] panels;

    private void Awake () {
        Instance = this;
    }

    private void Start () {
        Update_Menu_State(openOnLevelSelection ? MenuState.Level_Selection : MenuState.Main);
        openOnLevelSelection = false;
    }

    public void Update_Menu_State (MenuState state) {
        // The other panels are hidden first, so what the shown panel's OnEnable starts stays.
        for (int i = 0; i < panels.Length; i++)
        {
            if (i != (int)state)
                panels[i].SetActive(false);
        }
        panels[(int)state].SetActive(true);
    }
}
