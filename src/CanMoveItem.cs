/*
 * Moves an object between its starting position and the world origin with HOTween, one move at a
 * time; subclasses supply prepare, which Start calls after recording the start position, and the
 * callbacks that run when each move finishes.
 */
using UnityEngine;
using Holoville.HOTween;

public abstract class CanMoveItem : MonoBehaviour
{
    private Vector3 origin;
    private Vector3 target;
    /// <summary>
    /// Set while a tween runs; AnimationIn or AnimationOut called meanwhile is ignored, not queued.
    /// </summary>
    private bool isMove;

    public abstract void prepare();
    public abstract void endAnimationIn();
    public abstract void endAnimationOut();
    public EaseType type = EaseType.EaseInOutBack;

    void Start()
    {
        this.origin = this.transform.position;
        this.target = Vector3.zero;
        this.prepare();
    }

    public void AnimationIn()
    {
        if (!this.isMove)
        {
            this.isMove = true;
            TweenParms tp = new TweenParms();
            tp.Prop("position", target);
            tp.Ease(this.type);
            tp.OnComplete(_endAnimationIn);
            HOTween.To(this.transform, 1.0f, tp);
        }
    }
    public void AnimationOut()
    {
        if (!this.isMove)
        {
            this.isMove = true;
            TweenParms tp = new TweenParms();
            tp.Prop("position", this.origin);
            tp.Ease(this.type);
            tp.OnComplete(_endAnimationOut);
            HOTween.To(this.transform, 1.0f, tp);
        }
    }
    void _endAnimationOut()
    {
        this.isMove = false;
        this.endAnimationOut();
    }
    void _endAnimationIn()
    {
        // Cleared before the subclass callback so that callback can start the next move.
        this.isMove = false;
        this.endAnimationIn();
    }
}
