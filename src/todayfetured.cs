using UnityEngine;

/// <summary>
/// On press, this button opens the developer's store page through the platform's URL handler.
/// </summary>
public class todayfetured : btneffect {
	public override void OnDown() {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
	}

	public override void OnUp() {}	
}
