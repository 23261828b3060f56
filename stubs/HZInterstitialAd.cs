// Stand-in for the Heyzap ad SDK's interstitials, which can't be had here: no ad service is
// reached; fetching and showing are printed, and only a fetched ad is shown.
using System.Collections.Generic;

public static class HZInterstitialAd {
	static readonly HashSet<string> fetched = new HashSet<string> ();

	public static void fetch (string tag) {
		System.Console.WriteLine ("heyzap fetch " + tag);
		fetched.Add (tag);
	}

	public static void show (string tag) {
		if (fetched.Remove (tag)) System.Console.WriteLine ("heyzap interstitial " + tag);
	}
}
