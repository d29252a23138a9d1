/*
 * Persistent singleton around the Heyzap SDK. Awake loads HeyzapData from Resources and sends
 * consent. OnEnable registers display listeners. Start launches the SDK with the asset's id, may
 * open the test suite, and fetches the tagged interstitials and videos. After an interstitial or
 * video shows, a cooldown blocks more interstitial and video calls until Update counts it down.
 * Reward ads skip both the cooldown and the ads-removed flag, and they report results through two
 * static callbacks.
 */
using UnityEngine;
using UnityEngine.Events;
using Heyzap;
using EvraTix.Common.Singleton;
using System;

namespace EvraTix.HeyzapMediation
{
	public class HeyzapSingleton : SingletonPersistant<HeyzapSingleton>
	{
		private HeyzapData heyzapData;

		/// <summary>
		/// Starts false by default and is set true by ResetTimer in Start; it is false only during
		/// the cooldown.
		/// </summary>
		private bool canShowAd;

		//Timer
		private float timer;

		//Callback
		public static UnityAction<string> OnRewardAdCompleted;
		public static UnityAction<string> OnRewardAdSkipped;

		/// <summary>
		/// Each read goes through HeyzapData to PlayerPrefs, so a Remove_Ads call applies from the
		/// next ad call.
		/// </summary>
		private bool adsRemoved { get { return heyzapData.AdsRemoved; } }

		protected override void Awake()
		{
			base.Awake();

			heyzapData = Resources.Load<HeyzapData>(Constants.PATH_RESOURCES_HEYZAP_DATA);
			// Awake runs before Start, so consent reaches Heyzap before HeyzapAds.Start. A stored
			// choice is sent again; only a first launch stores consent as true.
			Set_GDPR_Consent(PlayerPrefs.GetInt(Constants.KEY_GDPR_CONSENT, 1) != 0);
		}

		private void OnEnable()
		{
			SetRewardAdListener();

			// Reward listeners are set even with ads removed, because reward ads stay available.
			if (adsRemoved)
				return;

			SetInterstitialListener();
			SetVideoListener();
		}

		private void Start()
		{
			Init_Heyzap();

			ResetTimer();

			if (heyzapData.showTestSuite)
				HeyzapAds.ShowMediationTestSuite();

			FetchAds();
		}

		private void Update()
		{
			if (canShowAd)
				return;

			// Unscaled time keeps the cooldown running while Time.timeScale is 0, such as during a
			// pause.
			timer -= Time.unscaledDeltaTime;

			// Example: with a 30 s setting, a shown ad sets canShowAd false and about 30 real
			// seconds later ResetTimer sets it true again.
			if (timer <= 0)
				ResetTimer();
		}

		private void FetchAds()
		{
			HZInterstitialAd.Fetch(AdTags.Settings.ToString());
			HZInterstitialAd.Fetch(AdTags.Pause.ToString());
			HZInterstitialAd.Fetch(AdTags.LevelSelect.ToString());

			HZVideoAd.Fetch(AdTags.GameOver.ToString());
			HZVideoAd.Fetch(AdTags.GameWin.ToString());
		}

		public void ShowInterstitialAd()
		{
			if (canShowAd && !adsRemoved && HZInterstitialAd.IsAvailable())
				HZInterstitialAd.Show();
		}

		/// <summary>
		/// The tag must match one fetched in FetchAds, or IsAvailable(tag) is likely false.
		/// </summary>
		public void ShowInterstitialAd(string tag)
		{
			if (canShowAd && !adsRemoved && HZInterstitialAd.IsAvailable(tag))
				HZInterstitialAd.ShowWithOptions(new HZShowOptions() { Tag = tag });
		}

		public void ShowVideoAd()
		{
			if (canShowAd && !adsRemoved && HZVideoAd.IsAvailable())
				HZVideoAd.Show();
			else
				ShowInterstitialAd();
		}

		/// <summary>
		/// Fallback chain: tagged video, then untagged video, then untagged interstitial; each step
		/// still checks cooldown and removal.
		/// </summary>
		public void ShowVideoAd(string tag)
		{
			if (HZVideoAd.IsAvailable(tag) && canShowAd && !adsRemoved)
				HZVideoAd.ShowWithOptions(new HZShowOptions() { Tag = tag });
			else
				ShowVideoAd();
		}

		public void ShowBannerAd(string _position)
		{
			if (adsRemoved)
				return;

			HZBannerAd.ShowWithOptions(new HZBannerShowOptions()
			{
				Position = _position
			});
		}

		public void HideBanner()
		{
			HZBannerAd.Hide();
		}

		public void DestroyBanner()
		{
			HZBannerAd.Destroy();
		}

		public bool IsRewardVideoAvailable()
		{
			return HZIncentivizedAd.IsAvailable();
		}

		public bool IsRewardVideoAvailable(string tag)
		{
			return HZIncentivizedAd.IsAvailable(tag);
		}

		public void ShowRewardAd()
		{
			if (HZIncentivizedAd.IsAvailable())
				HZIncentivizedAd.Show();
		}

		public void ShowRewardAd(string tag)
		{
			if (HZIncentivizedAd.IsAvailable(tag))
				HZIncentivizedAd.ShowWithOptions(new HZIncentivizedShowOptions() { Tag = tag });
		}

		/// <summary>
		/// Persists the flag and removes the current banner; ShowBannerAd then refuses new ones.
		/// </summary>
		public void Remove_Ads()
		{
			heyzapData.AdsRemoved = true;
			DestroyBanner();
		}

		public void Set_GDPR_Consent(bool consent)
		{
			heyzapData.GDPR_Consent = consent;

			// The choice is stored first, so the next Awake sends it again.
			HeyzapAds.SetGdprConsent(consent);
		}

		#region Private Func

		/// <summary>
		/// Unlike ResetTimer, this blocks ads until Update counts the timer down to zero.
		/// </summary>
		private void StartTimer()
		{
			timer = heyzapData.minTimeBetweenAdRequestsInSeconds;
			canShowAd = false;
		}

		private void ResetTimer()
		{
			timer = heyzapData.minTimeBetweenAdRequestsInSeconds;
			canShowAd = true;
		}

		private void Init_Heyzap()
		{
			HeyzapAds.Start(heyzapData.heyzapId, 0);
		}

		#region Ad Listner

		private void SetInterstitialListener()
		{
			HZInterstitialAd.SetDisplayListener(delegate (string adState, string adTag)
			{
				// Only "show" starts the cooldown; audio events mute and then restore the global
				// volume.
				if (adState.Equals("show"))
					StartTimer();
				else if (adState.Equals("audio_starting"))
				{
					AudioListener.volume = 0.0f;
				}
				else if (adState.Equals("audio_finished"))
				{
					AudioListener.volume = 1.0f;
				}
			});
		}

		private void SetVideoListener()
		{
			HZVideoAd.SetDisplayListener(delegate (string adState, string adTag)
			{
				if (adState.Equals("show"))
					StartTimer();
				else if (adState.Equals("audio_starting"))
				{
					AudioListener.volume = 0.0f;
				}
				else if (adState.Equals("audio_finished"))
				{
					AudioListener.volume = 1.0f;
				}
			});
		}

		private void SetRewardAdListener()
		{
			HZIncentivizedAd.SetDisplayListener(delegate (string adState, string adTag)
			{
				// No cooldown is started here, so reward ads never delay interstitials or videos.
				if (adState.Equals("audio_starting"))
				{
					AudioListener.volume = 0.0f;
				}
				else if (adState.Equals("audio_finished"))
				{
					AudioListener.volume = 1.0f;
				}
				else if (adState.Equals("incentivized_result_complete"))
				{
					OnRewardAdCompleted.Invoke(adTag);
				}
				else if (adState.Equals("incentivized_result_incomplete"))
				{
					OnRewardAdSkipped.Invoke(adTag);
				}
			});
		}
		#endregion
		#endregion
	}
}
