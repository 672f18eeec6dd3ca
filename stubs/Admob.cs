// Stand-in for the AdMob plugin: keeps which banners are up and whether an interstitial is
// loaded, and prints what a player would see. No ad network is reached.
using System;
using System.Collections.Generic;

namespace admob {

	public enum AdSize { IABBanner, MediumRectangle }

	public enum AdPosition { BOTTOM_CENTER, BOTTOM_LEFT, TOP_LEFT, TOP_RIGHT }

	public class Admob {
		internal static Admob instance;
		private List<string> banners = new List<string> ();
		private bool loaded;
		private int shown;

		public static Admob Instance () {
			if (instance == null)
				instance = new Admob ();
			return instance;
		}

		public void initAdmob (string bannerId, string interstitialId) {
		}

		public void showBannerRelative (AdSize size, AdPosition position, int marginY, string name) {
			if (!banners.Contains (name)) {
				banners.Add (name);
				Console.WriteLine ("banner " + name + " up");
			}
		}

		public void removeBanner (string name) {
			if (banners.Remove (name))
				Console.WriteLine ("banner " + name + " down");
		}

		public void loadInterstitial () { loaded = true; }

		public bool isInterstitialReady () { return loaded; }

		public void showInterstitial () {
			if (loaded)
				Console.WriteLine ("interstitial " + ++shown + " shown");
			loaded = false;
		}
	}
}
