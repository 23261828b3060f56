// Stand-in for the Android AdMob plugin com.example.googleplayplugin.playads, which can't be had
// here: no ad service is reached; an interstitial asked for is loaded at once, and displaying it
// is printed.
namespace com.example.googleplayplugin {
	public class playads {
		string unitId;

		public void playintads (string unitId) { this.unitId = unitId; }

		public bool isInterstitialLoaded () { return unitId != null; }

		public void displayInterstitial () {
			System.Console.WriteLine ("admob interstitial " + unitId);
			unitId = null;
		}
	}
}
