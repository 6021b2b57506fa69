using UnityEngine;

/// <summary>
/// Deactivates its own object when clicked.
/// </summary>
public class help : MonoBehaviour {

	void OnMouseDown() {
		gameObject.SetActive(false);
	}
}
