// Stand-in for the StartApp ad SDK: the splash that it shows is printed. No ad network is reached.
using System;

namespace StartApp {

	public static class StartAppWrapper {
		public static void init () {
		}

		public static void loadAd () {
		}

		public static void showSplash () { Console.WriteLine ("splash shown"); }
	}
}
