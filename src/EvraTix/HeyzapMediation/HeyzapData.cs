/*
 * Settings asset for Heyzap ads: publisher id, ad cooldown and a test-suite switch, plus two flags
 * that are stored in PlayerPrefs, not in the asset, so they persist per device.
 */
using UnityEngine;
using UnityEngine.Events;

namespace EvraTix.HeyzapMediation
{
	[CreateAssetMenu(fileName = "HeyzapData", menuName = "EvraTix/Ads/Create HeyzapData Asset")]
	public class HeyzapData : ScriptableObject
	{
		/// <summary>
		/// HeyzapSingleton uses this as the cooldown after an interstitial or video is shown.
		/// </summary>
		[Space(15)]
		public float minTimeBetweenAdRequestsInSeconds;

		[Header("Debuging")]
		public bool showTestSuite;

		//getter
		public bool AdsRemoved { get { if (PlayerPrefs.GetInt(Constants.KEY_ADS_REMOVED, 0) != 0) return true; return false; } set { if (value) PlayerPrefs.SetInt(Constants.KEY_ADS_REMOVED, 1); else PlayerPrefs.SetInt(Constants.KEY_ADS_REMOVED, 0); } }
		/// <summary>
		/// Reads false when nothing is stored.
		/// </summary>
		public bool GDPR_Consent { get { if (PlayerPrefs.GetInt(Constants.KEY_GDPR_CONSENT, 0) != 0) return true; return false; } set { if (value) PlayerPrefs.SetInt(Constants.KEY_GDPR_CONSENT, 1); else PlayerPrefs.SetInt(Constants.KEY_GDPR_CONSENT, 0); } }

		//Data
		[Space(15)]
		public string heyzapId = "YOUR_HEYZAP_PUBLISHER_ID";
	}
}
