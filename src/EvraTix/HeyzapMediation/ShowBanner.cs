/*
 * While its object is enabled, shows a Heyzap banner at the top or bottom, and destroys the banner
 * on disable rather than hiding it.
 */
using UnityEngine;

namespace EvraTix.HeyzapMediation
{
	public class ShowBanner : MonoBehaviour
	{
		public enum BannerPosition
		{
			Top, Bottom
		}

		public BannerPosition bannerPosition;

		private void OnEnable()
		{
			if (bannerPosition == BannerPosition.Top)
				HeyzapSingleton.Instance.ShowBannerAd("top");
			else
				HeyzapSingleton.Instance.ShowBannerAd("bottom");
		}

		private void OnDisable()
		{
			HeyzapSingleton.Instance.DestroyBanner();
		}
	}
}
