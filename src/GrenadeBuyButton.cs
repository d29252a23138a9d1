/*
 * Buys one grenade per click for primary currency at the price GameManager holds, then refreshes
 * the linked EquipWeaponsPanel's count. A shortfall is only logged as an error.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class GrenadeBuyButton : MonoBehaviour
{
    private Button button;
    private int grenade_price;
    [SerializeField] private EquipWeaponsPanel equipWeaponPanel;
    // Start is called before the first frame update
    void Start () {
        button = GetComponent<Button>();
        // The price is read once at Start, so later changes in GameManager do not affect this
        // button.
        grenade_price = GameManager.Instance.grenadePrice;
        button.onClick.AddListener(()=> 
            {
                TryBuyingGrenade();
            }
        );
    }

    private void TryBuyingGrenade()
    {
        // A balance equal to the price is enough, and leaves 0 after the purchase.
        if (PlayerData.Primary_Currency >= grenade_price)
        {
            PlayerData.Primary_Currency -= grenade_price;
            PlayerData.Grenades_Avaiable += 1;
            equipWeaponPanel.Update_Available_Grenade_Display();
            Debug.Log("Bought Grenade:: Remaining money " + PlayerData.Primary_Currency + " , Total grenades " + PlayerData.Grenades_Avaiable);

        }
        else
        {
            Debug.LogError("Not enough money to bu grenade.");
        }
    }
}
