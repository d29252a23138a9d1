/*
 * Shared string constants for the Heyzap mediation code: the settings asset's resource name and
 * full asset path, the PlayerPrefs keys for stored flags, menu-style path strings and default
 * object names.
 */
using UnityEngine;
using UnityEngine.Events;
using Heyzap;
using EvraTix.Common.Singleton;

namespace EvraTix.HeyzapMediation
{
	public class Constants
	{
		/// <summary>
		/// The name HeyzapSingleton passes to Resources.Load.
		/// </summary>
		public const string PATH_RESOURCES_HEYZAP_DATA = "HeyzapData";
		public const string PATH_FULL_HEYZAP_DATA = "Assets/EvraTix/HeyzapMediation/Resources/HeyzapData.asset";
		/// <summary>
		/// PlayerPrefs key behind HeyzapData.AdsRemoved; changing it leaves values already stored
		/// under the old key unread.
		/// </summary>
		public const string KEY_ADS_REMOVED = "AR152436";
		/// <summary>
		/// Read by HeyzapData.GDPR_Consent with default 0, and by HeyzapSingleton.Awake with
		/// default 1.
		/// </summary>
		public const string KEY_GDPR_CONSENT = "GDPRC578";

		public const string MENU_CREATE_AD_MANAGER = "EvraTix/Heyzap Mediation/Create Ad Manager";
		public const string MENU_CREATE_INTERSTITIAL_AD = "EvraTix/Heyzap Mediation/Add Interstitial Ad";
		public const string MENU_CREATE_BANNER_AD = "EvraTix/Heyzap Mediation/Add Banner Ad";
		public const string MENU_CREATE_REWARD_AD = "EvraTix/Heyzap Mediation/Add Reward Ad";
		public const string MENU_HEYZAP_DATA = "EvraTix/Heyzap Mediation/Settings";
		public const string MENU_RESOLVE_JARS = "EvraTix/Heyzap Mediation/Resolve Jars";
		public const string MENU_PATH_PLAY_SERVICES_RESOLVER = "Assets/Play Services Resolver/Android Resolver/Resolve Client Jars";

		/// <summary>
		/// These names are static fields, not const, so they can be reassigned at runtime.
		/// </summary>
		public static string NAME_AD_MANAGER = "Fyber Ad Manager";
		public static string NAME_INTERSTITIAL_AD = "Interstitial Ad";
		public static string NAME_BANNER_AD = "Banner Ad";
		public static string NAME_REWARD_AD = "Reward Ad";
	}
}
