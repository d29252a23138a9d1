/*
 * Each time its object is enabled, asks HeyzapSingleton for a tagged interstitial or video, so
 * cooldown and ads-removed checks apply.
 */
using UnityEngine;

namespace EvraTix.HeyzapMediation
{
	public class ShowAdOnEnable : MonoBehaviour
	{
		[SerializeField]
		private AdType _adType;

		[SerializeField]
		private AdTags _adTag;

		private void OnEnable()
		{
			switch (_adType)
			{
				case AdType.Static:
					HeyzapSingleton.Instance.ShowInterstitialAd(_adTag.ToString());
					break;
				case AdType.Video:
					HeyzapSingleton.Instance.ShowVideoAd(_adTag.ToString());
					break;
			}
		}
	}
}
