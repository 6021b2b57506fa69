/*
 * Shows a popup by tweening it to just above the main camera and hides it by tweening it upward,
 * keeping a background object active only while it shows. Enabling starts the tween in;
 * AnimationOut ends by deactivating both objects, and OnDisable then restores the transform
 * recorded at Start so the next enable starts from there.
 */
using UnityEngine;
using Holoville.HOTween;

public class PopupAni : MonoBehaviour {
    public GameObject midbg;
    Vector3 origin_pos, origin_sca;
    Quaternion origin_rot;
    Vector3 camera_pos;
	// Use this for initialization
	void Start () {
        origin_pos = transform.position;
        origin_rot = transform.rotation;
        origin_sca = transform.localScale;
	}
	
	void OnEnable () {
        if (!midbg.activeSelf)
        {
            midbg.SetActive(true);
        }
        // Read on every enable, so the popup targets wherever the camera is at that moment.
        camera_pos = Camera.main.transform.position;
        AnimationIn();
	}
    void OnDisable()
    {
        transform.position = origin_pos;
        transform.rotation = origin_rot;
        transform.localScale = origin_sca;
    }
    public void AnimationIn()
    {
        TweenParms tp = new TweenParms();
        tp.Prop("position", new Vector3(camera_pos.x, camera_pos.y + 0.5f, transform.position.z));
        tp.Prop("rotation", new Vector3(0.0f, 0.0f, 0.0f));
        tp.Prop("localScale", new Vector3(1.0f, 1.0f, 1.0f));
        tp.Ease(EaseType.EaseInOutBack);
        HOTween.To(transform, 1.0f, tp);
    }
    public void AnimationOut()
    {
        TweenParms tp = new TweenParms();
        tp.Prop("position", new Vector3(0.0f, 10.0f, transform.position.z));
        tp.Prop("rotation", new Vector3(0.0f, 0.0f, 0.0f));
        tp.Prop("localScale", new Vector3(1.0f, 1.0f, 1.0f));
        tp.Ease(EaseType.EaseOutBounce);
        tp.OnComplete(disable);
        HOTween.To(transform, 1.0f, tp);
    }
    public void disable()
    {
        gameObject.SetActive(false);
        if (midbg.activeSelf)
        {
            midbg.SetActive(false);
        }
    }
}
