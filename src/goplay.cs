using UnityEngine;
using System;

/// <summary>
/// On press, this button logs the current tick count, plays the button sound and loads the gameplay
/// scene.
/// </summary>
public class goplay : btneffect {
	public override void OnDown() {
		Debug.Log(System.DateTime.Now.Ticks);
		AudioContainer.current.playbutton();
		Application.LoadLevel("gameplay");
	}
	
	public override void OnUp() {}	
}
