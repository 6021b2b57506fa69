/*
 * Quits the application while Escape, the Android back key, is held.
 */
using UnityEngine;

public class back : MonoBehaviour {
	void Update() {
		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
