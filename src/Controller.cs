/*
 * Turns left mouse clicks or taps into player actions: a click on the left half jumps and a click
 * on the right half attacks.
 */
using UnityEngine;

public class Controller : MonoBehaviour {
	// Update is called once per frame
	void Update () {
	   if (Input.GetMouseButtonDown(0))
        {
			Vector3 mousePosition = Input.mousePosition;
			Debug.Log(mousePosition);
			// Screen y starts at the bottom, so clicks in the top quarter do nothing. For example,
			// at height 800 only y below 600 acts.
			if (mousePosition.y < Screen.height*3/4){
				if (mousePosition.x < Screen.width / 2) {
                Player.current.Jump();
            }
            else{
                 Player.current.Attack();
            }
			}   
        }
	}
}
