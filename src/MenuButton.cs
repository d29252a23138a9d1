/*
 * Home-menu button whose goTo value picks its action. QuitApplication exits the application, and
 * every other option switches MenuManager to a matching menu state. The click sound plays before
 * the action.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[RequireComponent(typeof(Button))]
public class MenuButton : MonoBehaviour
{
	public enum MenuButtonType
	{
		MainMenu,
		Settings,
		SelectLevel,
		PrimaryCurrencyShop,
		SecondaryCurrencyShop,
		Arsenal,
		LoadLevel,
		MedKitShop,
		GrenadeShop,
		QuitApplication
	}

	private Button button;
	private MenuManager manager;
	public MenuButtonType goTo;

	// Start is called before the first frame update
	private void Start () {
	button = GetComponent<Button>();
	// The manager is cached once at Start, so its instance must exist by then.
	manager = MenuManager.Instance;
	button.onClick.AddListener(()=> 
		{
		OnClick();
		}
	);
	}

	private void OnClick () {
		SoundManager.instance.PlayButtonSound();
		switch (goTo) {
			case MenuButtonType.QuitApplication:
				// Application.Quit is ignored when running in the Unity editor.
				Application.Quit();
				break;
			case MenuButtonType.MainMenu:
				manager.Update_Menu_State(MenuManager.MenuState.Main);
				break;
			case MenuButtonType.Settings:
				manager.Update_Menu_State(MenuManager.MenuState.Settings);
				break;
			case MenuButtonType.SelectLevel:
				// SelectLevel maps to Level_Selection, LoadLevel to Level_Loading, MedKitShop to
				// BuyMedKit and GrenadeShop to BuyGrenades. The rest share names with their
				// states.
				manager.Update_Menu_State(MenuManager.MenuState.Level_Selection);
				break;
			case MenuButtonType.PrimaryCurrencyShop:
				manager.Update_Menu_State(MenuManager.MenuState.PrimaryCurrencyShop);
				break;
			case MenuButtonType.SecondaryCurrencyShop:
				manager.Update_Menu_State(MenuManager.MenuState.SecondaryCurrencyShop);
				break;
			case MenuButtonType.Arsenal:
				manager.Update_Menu_State(MenuManager.MenuState.Arsenal);
				break;
			case MenuButtonType.LoadLevel:
				manager.Update_Menu_State(MenuManager.MenuState.Level_Loading);
				break;
			case MenuButtonType.MedKitShop:
				manager.Update_Menu_State(MenuManager.MenuState.BuyMedKit);
				break;
			case MenuButtonType.GrenadeShop:
				manager.Update_Menu_State(MenuManager.MenuState.BuyGrenades);
				break;
		}

	}
}
