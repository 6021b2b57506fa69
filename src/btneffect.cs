/*
 * Base class for sprite buttons. A press shows sp[1] and calls OnDown, and a release calls OnUp
 * and then restores sp[0], so sp must hold at least two sprites.
 */
using UnityEngine;
public abstract class btneffect : MonoBehaviour {
	SpriteRenderer render;
	public Sprite[] sp;
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>();
	}
	
	void OnMouseDown() {
		render.sprite=sp[1];	
		OnDown();
	}

	void OnMouseUp() {
		OnUp();
		render.sprite=sp[0];	
	}
	public abstract void OnDown();
	public abstract void OnUp();
}
