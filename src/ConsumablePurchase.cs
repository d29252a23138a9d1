/*
 * Sells one consumable per click for secondary currency. Start puts the price on the sibling
 * button's text and wires the button's click to TryPurchase. TryPurchase checks the balance in
 * PlayerData, takes the price, adds one item and sets the menu back to its main state. A shortfall
 * leaves PlayerData untouched and shows a toast instead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = System.Object;
using ValteRex;

[RequireComponent(typeof(Button))]
public class ConsumablePurchase : MonoBehaviour
{
    public enum ConsumableType
    {
        Grenades,
        MedKit
    }
    
    [SerializeField] private int price = 25;
    public string pricePrefix = "G ";
    public ConsumableType consumableType = ConsumableType.Grenades;
    private Button button;
    private Text buttonText;

    void Start ()
    {
        button = GetComponent<Button>();
        buttonText = button.GetComponentInChildren<Text>();
        if(buttonText)
        {
            // With the defaults this shows "G 25". The label is written only here, so a price
            // changed after Start is not shown.
            buttonText.text = pricePrefix + price;
        }
        
        button.onClick.AddListener(()=> 
            {
                TryPurchase();
            }
        );
    }

    private void TryPurchase () {
        switch (consumableType)
        {
            case ConsumableType.Grenades:
                // The check is inclusive: with price 25 and a balance of exactly 25 the purchase
                // succeeds and leaves 0.
                if(price <= PlayerData.Secondary_Currency)
                {
                    PlayerData.Secondary_Currency -= price;
                    PlayerData.Grenades_Avaiable +=1;
                    // Only a successful purchase changes the menu state; the failed branch stays
                    // on the current panel.
                    MenuManager.Instance.Update_Menu_State(MenuManager.MenuState.Main);

                } else {
                    Toaster.ShowToast("Not enough currency");
                }
                break;
            case ConsumableType.MedKit:
                if(price <= PlayerData.Secondary_Currency)
                {
                    PlayerData.Secondary_Currency -= price;
                    PlayerData.MedKits_Avaiable +=1;
                    MenuManager.Instance.Update_Menu_State(MenuManager.MenuState.Main);

                } else {
                    Toaster.ShowToast("Not enough currency");
                }
                break;
        }
    }

}
