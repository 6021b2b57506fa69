using UnityEngine;

/// <summary>
/// On press, this button opens a fixed web address through the platform's URL handler.
/// </summary>
public class zalbevel : btneffect {
	public override void OnDown() {
		Application.OpenURL ("https://google.com");
	}

	public override void OnUp() {}	
}
