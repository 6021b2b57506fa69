/*
 * A scene singleton reached through current. ScaleTo tweens a transform's localScale to the given
 * value over one second with the chosen easing.
 */
using UnityEngine;
using Holoville.HOTween;

public class Tween : MonoBehaviour {
	public static Tween current;
	// Use this for initialization
	void Start () {
		if (current == null)
			current = this;
		else
			Destroy(gameObject);
	}
	
	public void ScaleTo (Transform trans, Vector3 pos, EaseType type) {
		HOTween.To( trans, 1, new TweenParms().Prop("localScale",pos ).Ease(type));
    
   }
}
