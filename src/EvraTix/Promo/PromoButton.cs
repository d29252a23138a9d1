/*
 * Makes a UI Button run a promo action chosen by _buttonType. Links come from the PromoData asset:
 * rating page, developer page, Facebook or privacy policy. Other choices share this app's store
 * link or open another game's Google Play page. Awake loads the asset and Start hooks up the
 * click, so data is ready before any click. Most actions also send a GameAnalytics design event.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EvraTix.Promo
{
	[RequireComponent(typeof(Button))]
	public class PromoButton : MonoBehaviour
	{
		private PromoData data;

		public enum ButtonType
		{
			RateMyGame,
			MoreGames,
			FacebookPage,
			PrivacyPolicy,
			ShareApp,
			AnotherGame
		}

		public ButtonType _buttonType;

		[SerializeField]
		private string googleBundleId;

		[SerializeField]
		private string amazonBundleId;

		private Button _button;

		/// <summary>
		/// AnotherGame appends googleBundleId, e.g. "com.example.game" gives that game's Google
		/// Play details page.
		/// </summary>
		private string prefix => "https://play.google.com/store/apps/details?id=";

		private void Awake()
		{
			data = Resources.Load<PromoData>("PromoData");
		}

		private void Start()
		{
			_button = GetComponent<Button>();
			_button.onClick.AddListener(delegate
			{
				OnClickCallback();
			});
		}

		private void OnClickCallback()
		{
			switch (_buttonType)
			{
			case ButtonType.RateMyGame:
				RateMyGame();
				break;
			case ButtonType.MoreGames:
				MoreGames();
				break;
			case ButtonType.FacebookPage:
				OpenFacebookPage();
				break;
			case ButtonType.PrivacyPolicy:
				PrivacyPolicy();
				break;
			case ButtonType.ShareApp:
				// Shares RateUsLink, the running app's own Google Play page.
				NativeShare.Share("I'm loving this new game! " + data.RateUsLink);
				break;
			case ButtonType.AnotherGame:
				// The event is sent before the link opens and carries the bundle id, so clicks on
				// different games can be told apart.
				GameAnalyticsManager.Instance.SendDesignEvent("ClickedGameIcon: " + googleBundleId);
				OpenLink(prefix + googleBundleId);
				break;
			}
		}

		private void PrivacyPolicy()
		{
			OpenLink(data.PrivacyPolicyLink);

			GameAnalyticsManager.Instance.SendDesignEvent("ClickedButton: Privacy Policy");
		}

		private void RateMyGame()
		{
			OpenLink(data.RateUsLink);

			GameAnalyticsManager.Instance.SendDesignEvent("ClickedButton: Rate");
		}

		private void MoreGames()
		{
			OpenLink(data.DeveloperPageLink);

			GameAnalyticsManager.Instance.SendDesignEvent("ClickedButton: More Games");
		}

		private void OpenFacebookPage()
		{
			OpenLink(data.FacebookPageLink);
		}

		private void OpenLink(string link)
		{
			Application.OpenURL(link);
		}
	}
}
