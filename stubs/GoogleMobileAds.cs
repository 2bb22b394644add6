// A plain stand-in for the Google Mobile Ads plugin, an ad service that reaches no network.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class Reward : EventArgs { }

	public class Ad {
		protected string adUnitId;
		protected bool shown;
		int readyAt = int.MaxValue;
		public event EventHandler<EventArgs> OnAdClosed;

		protected void Load () {
			// There is no network here: an ad counts as loaded one second (30 frames) after Load,
			// and Show closes it a frame later, unlike the real plugin.
			readyAt = Engine.frame + Engine.Frames (1);
			Console.WriteLine ("Ad loads " + adUnitId);
		}
		public bool IsLoaded () { return Engine.frame >= readyAt; }
		public void Show () {
			shown = true;
			readyAt = int.MaxValue;
			Console.WriteLine ("Ad shows " + adUnitId);
			Engine.Later (1, Close);
		}
		protected virtual void Close () { OnAdClosed?.Invoke (this, EventArgs.Empty); }
	}

	public class InterstitialAd : Ad {
		public InterstitialAd (string adUnitId) { this.adUnitId = adUnitId; }
		public void LoadAd (AdRequest request) { if (!shown) Load (); }
	}

	public class RewardBasedVideoAd : Ad {
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd ();
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId) {
			this.adUnitId = adUnitId;
			Load ();
		}
		protected override void Close () {
			OnAdRewarded?.Invoke (this, new Reward ());
			base.Close ();
		}
	}
}
