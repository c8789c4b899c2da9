/*
 * Tweens a popup from its current pose to just above the camera centre each time it is enabled,
 * and tweens it out upward before hiding it. A shared background is shown along with it and hidden
 * after it leaves. OnDisable restores the pose recorded in Start, so every enable starts the tween
 * from the same place.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Core.Easing;

public class PopupAni : MonoBehaviour {

    Vector3 origin_pos;
    Quaternion origin_rot;
    Vector3 origin_sca;
    public GameObject midbg;
    Vector3 camera_pos;

    void Start()
    {
        origin_pos = transform.position;
        origin_rot = transform.rotation;
        origin_sca = transform.localScale;
    }
    void OnEnable()
    {
        if (!midbg.activeSelf)
        {
            midbg.SetActive(true);
        }
        // The camera position is captured at enable time, and the in-tween's target uses its x and
        // y plus 0.5 while keeping the popup's own z.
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
        TweenParms parms = new TweenParms();
        parms.Prop("position", new Vector3(camera_pos.x, camera_pos.y + 0.5f, transform.position.z));
        parms.Prop("rotation", new Vector3(0, 0, 0));
        parms.Prop("localScale", new Vector3(1, 1, 1));
        parms.Ease(EaseType.EaseInOutBack);
        // Over one second the tween rotates to identity and scales to 1, while EaseInOutBack makes
        // it overshoot slightly before settling.
        HOTween.To(transform, 1.0f, parms);
    }

    public void AnimationOut()
    {
        TweenParms parms = new TweenParms();
        parms.Prop("position", new Vector3(0, 10, transform.position.z));
        parms.Prop("rotation", new Vector3(0, 0, 0));
        parms.Prop("localScale", new Vector3(1, 1, 1));
        parms.Ease(EaseType.EaseOutBounce);
        // disable runs only after the one-second tween completes, so the popup stays visible while
        // it moves out.
        parms.OnComplete(disable);
        HOTween.To(transform, 1.0f, parms);
    }

    public void disable()
    {
        this.gameObject.SetActive(false);
        // The background is hidden after the popup, and the check skips deactivating it when it is
        // already inactive.
        if (midbg.activeSelf)
        {
            midbg.SetActive(false);
        }
    }

}
