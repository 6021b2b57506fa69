using UnityEngine;

/// <summary>
/// Slides the item to the world origin and back, with nothing to prepare or finish.
/// </summary>
public class MoveIn : CanMoveItem {
	public override void prepare(){}
	public override void endAnimationIn(){}
	public override void endAnimationOut(){}

	public void StartAnimationIn(){
		AnimationIn();
	}

	public void StartAnimationOut(){
		AnimationOut();
	}
}
