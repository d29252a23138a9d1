/*
 * Shows both currencies and the grenade and med kit counts from PlayerData each time the main menu
 * is enabled, skipping any text field left unassigned. Pressing Escape sends the menu to its Exit
 * state.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenuPanel : MonoBehaviour
{
    public Text primaryCurrencyText;
    public Text secondaryCurrencyText;
    public Text grenadesAvailableText;
    public Text medKitAvailableText;

    private void OnEnable () {
        RefreshCurrencyDisplay();
    }

    /// <summary>
    /// Update runs only while this panel is active and enabled, so Escape leads to Exit only from
    /// the main menu.
    /// </summary>
    private void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            MenuManager.Instance.Update_Menu_State(MenuManager.MenuState.Exit);
        }
    }

    public void RefreshCurrencyDisplay()
    {
        if(primaryCurrencyText)
        {
            primaryCurrencyText.text = PlayerData.Primary_Currency.ToString();
        }

        if(secondaryCurrencyText)
        {
            secondaryCurrencyText.text = PlayerData.Secondary_Currency.ToString();
        }
        
        if(grenadesAvailableText)
        {
            grenadesAvailableText.text = PlayerData.Grenades_Avaiable.ToString();
        }

        if(medKitAvailableText)
        {
            medKitAvailableText.text = PlayerData.MedKits_Avaiable.ToString();
        }
    }
}
