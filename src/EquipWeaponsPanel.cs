/*
 * Shows the grenade count from PlayerData, refreshing it each time the panel is enabled and
 * whenever a caller such as GrenadeBuyButton asks.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipWeaponsPanel : MonoBehaviour
{
    public Text available_grenades_text;

    private void OnEnable () {
        Update_Available_Grenade_Display();
    }

    public void Update_Available_Grenade_Display () {
        available_grenades_text.text = PlayerData.Grenades_Avaiable.ToString();
    }
}
