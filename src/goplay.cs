using UnityEngine;
using System;

public class goplay : btneffect {
	/// <summary>
	/// Loads the gameplay scene on press, not on release.
	/// </summary>
	public override void OnDown() {
		long currentTime = System.DateTime.Now.Ticks;
		Debug.Log(currentTime);
		AudioContainer.current.playbutton();
		Application.LoadLevel("gameplay");
	}
	
	public override void OnUp() {}	
}
