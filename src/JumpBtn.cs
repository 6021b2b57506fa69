/*
 * Clicking or tapping this object's collider makes the current player jump.
 */
using UnityEngine;

public class JumpBtn : MonoBehaviour {
	void OnMouseDown(){
		Player.current.Jump();
	}
}
