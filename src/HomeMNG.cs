using UnityEngine;

public class HomeMNG : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The home screen shows no banner ad, so hide it once when this scene starts.
        Admob.hideBanner();
	}
}
