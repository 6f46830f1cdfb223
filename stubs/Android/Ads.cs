// Stand-in for Google Mobile Ads (Android.Gms.Ads), an ad service that is not rebuilt: it shows no
// ad, and writes a line to standard output when a banner loads and when a loaded interstitial is
// shown.
using System;

namespace Android.Gms.Ads
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	/// <summary>
	/// A banner.
	/// </summary>
	public class AdView : Android.Views.View
	{
		public string AdUnitId { get; set; }
		public AdSize AdSize { get; set; }

		public AdView (Android.Content.Context context) : base (context) { }

		public void LoadAd (AdRequest request)
		{
			Console.WriteLine ($"Banner loaded: {AdUnitId}");
		}
	}

	/// <summary>
	/// A full-screen ad.
	/// </summary>
	public class InterstitialAd
	{
		public string AdUnitId { get; set; }

		public InterstitialAd (Android.Content.Context context) { }

		bool charge;

		/// <summary>
		/// Like the real one, the ad is ready only some time after the call.
		/// </summary>
		public void LoadAd (AdRequest request)
		{
			System.Threading.Tasks.Task.Delay (100).ContinueWith (_ => charge = true);
		}

		/// <summary>
		/// Shows the loaded ad, once; with none ready, nothing is shown.
		/// </summary>
		public void Show ()
		{
			if (!charge) { return; }
			charge = false;
			Console.WriteLine ($"Interstitial shown: {AdUnitId}");
		}
	}
}
