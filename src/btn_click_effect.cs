/*
 * Base for clickable buttons: a click plays the button sound, disables particles and clears them
 * through GM. The button then either scales to 1.2 and back or just waits timeEffect. Only after
 * that does it call the subclass OnClicked. isClick ignores further clicks until that sequence
 * ends.
 */
using UnityEngine;
using Holoville.HOTween;

//基礎動畫類別
public abstract class btn_click_effect : HoTweenObject 
{
	private bool isClick = false;	//防止玩家狂點
    public float timeEffect;		//走完動畫秒數
    
    public abstract void OnClicked();	//方法
	public bool effect = true;	//有無動畫

    void OnMouseDown()	//辨別玩家是否有點下
    {
        if (isClick == false)
        {
			AudioContainer.current.playbutton();
			isClick = true;
            paraGlobal.EnableParticle = false;
			if(GM.current!=null)
			{
				GM.current.destroyParticles();
			}
			if (effect)
				AnimationOut();
			else
				Invoke("_EndAnimation", timeEffect);
        }
    }

    //播放方法
    public void AnimationOut()
    {
        TweenParms parms = new TweenParms();
        parms.Prop("localScale", new Vector3(1.2f, 1.2f, 1f));
		parms.Ease(type);
		parms.OnComplete(_endAnimationOut);
        // Each half of the pulse takes timeEffect/2, so 0.4 gives 0.2 up and 0.2 down.
        HOTween.To(transform, timeEffect/2, parms);
        
    }

	void _endAnimationOut()
	{
		TweenParms tparms = new TweenParms();
		tparms.Prop("localScale", new Vector3(1f, 1f, 1f));
		tparms.Ease(type);
		tparms.OnComplete(_EndAnimation);
		HOTween.To(transform, timeEffect/2, tparms);
	}
    //結束標誌
	void _EndAnimation()
	{
		// Cleared before OnClicked runs, which lets the button accept a new click once the handler
		// is reached.
		isClick = false;
		OnClicked();
	}
}
