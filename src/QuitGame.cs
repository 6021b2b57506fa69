using UnityEngine;

public class QuitGame : MonoBehaviour {
    public  GameObject popup;

	// Update is called once per frame
	void Update () {

        // Only fires while the quit dialog is closed, so holding the key cannot reopen it.
        if (Input.GetKeyDown(KeyCode.Escape) && popup.activeSelf == false)
        {
            // Blocks other input while the dialog is up.
            paraGlobal.enablePress = false;
            popup.SetActive(true);
        }

	}
}
