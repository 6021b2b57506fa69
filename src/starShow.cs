/*
 * Switches its sprite by index. show uses index 1, so sprite needs at least two entries.
 */
using UnityEngine;

public class starShow : MonoBehaviour {
	private SpriteRenderer render;
	public Sprite[] sprite;
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>();
	}

	public void setSprite(int i){
		render.sprite = sprite[i];
	}

	public void show(){
		setSprite(1);
	}
}
