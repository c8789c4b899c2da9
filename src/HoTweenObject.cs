/*
 * Holds an inspector-editable HOTween ease type, defaulting to EaseInOutBack.
 */
using UnityEngine;
using Holoville.HOTween;

public class HoTweenObject : MonoBehaviour {
    public EaseType type=EaseType.EaseInOutBack;
}
