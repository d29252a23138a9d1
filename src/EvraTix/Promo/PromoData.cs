/*
 * Asset of developer-page, rating, Facebook and privacy links that PromoButton loads by the name
 * "PromoData" from Resources. Each link getter either returns a serialized field unchanged or
 * builds the link from one.
 */
using UnityEngine;

namespace EvraTix.Promo
{
	[CreateAssetMenu(fileName = "PromoData", menuName = "EvraTix/Create PromoData Asset", order = 2)]
	public class PromoData : ScriptableObject
	{
		[SerializeField]
		private string facebookPageLink;

		[SerializeField]
		private string googlePlayDeveloperPageLink = "https://play.google.com/store/apps/dev?id=0000000000000000000";
		[SerializeField]
		private string amazonDeveloperPageLink = "http://www.amazon.com/gp/mas/dl/android?p=com.samplestudio.sampleapp.amz&showAll=1";
		[SerializeField]
		private string appstoreDeveloperPageLink = "https://itunes.apple.com/us/developer/sample-developer/id0000000000";

		[SerializeField]
		private string googlePlayRateUsLinkPrefix = "https://play.google.com/store/apps/details?id=";
		[SerializeField]
		private string amazonRateUsLinkPrefix = "http://www.amazon.com/gp/mas/dl/android?p=";
		[SerializeField]
		private string appstoreRateUsLink = "";

		[SerializeField]
		private string privacyPolicyLink = "http://samplestudio.example";

		//Getter
		public string DeveloperPageLink => googlePlayDeveloperPageLink;
		public string PrivacyPolicyLink => privacyPolicyLink;
		/// <summary>
		/// Example: prefix plus Application.identifier "com.example.game" gives the running app's
		/// details page, so this link needs no edit for each game.
		/// </summary>
		public string RateUsLink => googlePlayRateUsLinkPrefix + Application.identifier;
		public string FacebookPageLink => facebookPageLink;
	}
}
