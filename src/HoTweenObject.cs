using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Base of the objects that tween themselves; type is the ease of their tweens.
/// </summary>
public abstract class HoTweenObject : MonoBehaviour {
	public EaseType type;
}
