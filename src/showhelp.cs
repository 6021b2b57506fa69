using UnityEngine;

public class showhelp : btneffect {
	public GameObject help;
	public override void OnDown() {
		Admob.hideBanner ();
		// When the interstitial shows, its time is saved under LastTime as a tick count.
		if (Admob.isShowInterstitial ()) {
			Admob.showInterBanner ();
			long currentTime = System.DateTime.Now.Ticks;
			string curTime = currentTime.ToString ();
			PlayerPrefs.SetString ("LastTime", curTime);
		}
		Application.LoadLevel ("help");
	}

	public override void OnUp() {}	
}
