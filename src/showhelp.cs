using UnityEngine;

/// <summary>
/// On press, this button hides the banner and shows an interstitial when Admob allows one, storing
/// the time as LastTime. It then loads the help scene.
/// </summary>
public class showhelp : btneffect {
	public GameObject help;
	public override void OnDown() {
		Admob.hideBanner ();
		if (Admob.isShowInterstitial ()) {
			Admob.showInterBanner ();
			PlayerPrefs.SetString ("LastTime", System.DateTime.Now.Ticks.ToString ());
		}
		Application.LoadLevel ("help");
	}

	public override void OnUp() {}	
}
