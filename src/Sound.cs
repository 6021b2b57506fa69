/*
 * A toggle button that mutes or unmutes all audio through AudioListener. It keeps the choice in
 * paraGlobal.sound so the button's sprite matches in each scene: sprite 0 means on and sprite 1
 * means off.
 */
using UnityEngine;

public class Sound : MonoBehaviour {
	private SpriteRenderer render;
	public Sprite[] sprite;
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>();
		if (paraGlobal.sound){
			render.sprite = sprite[0];
		}else{
			render.sprite = sprite[1];
		}
	}
	
	void OnMouseDown () {
		if (paraGlobal.sound){
			paraGlobal.sound = false;
			render.sprite = sprite[1];
			AudioListener.volume = 0;
		}else{
			render.sprite = sprite[0];
			paraGlobal.sound = true;
			AudioListener.volume = 1;
		}
	}
}
