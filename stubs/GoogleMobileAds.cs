// A plain stand-in for the Google Mobile Ads plugin, an ad service that reaches no network: an ad is
// ready one second after LoadAd, and the person closes it on the frame after Show.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class Reward : EventArgs {
	}

	public class Ad {
		string adUnitId;
		int readyAt = int.MaxValue;
		public event EventHandler<EventArgs> OnAdClosed;

		protected void Load (string id) {
			adUnitId = id;
			readyAt = Engine.frame + Engine.Frames (1);
			Console.WriteLine ("Ad loads " + id);
		}
		public bool IsLoaded () {
			return Engine.frame >= readyAt;
		}
		public void Show () {
			readyAt = int.MaxValue;
			Console.WriteLine ("Ad shows " + adUnitId);
			Engine.Later (1, Close);
		}
		protected virtual void Close () {
			OnAdClosed?.Invoke (this, EventArgs.Empty);
		}
	}

	public class InterstitialAd : Ad {
		readonly string adUnitId;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}
		public void LoadAd (AdRequest request) {
			Load (adUnitId);
		}
	}

	public class RewardBasedVideoAd : Ad {
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd ();
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId) {
			Load (adUnitId);
		}
		protected override void Close () {
			OnAdRewarded?.Invoke (this, new Reward ());
			base.Close ();
		}
	}
}
