// Stand-in for NGUI (UILabel, UITweener): a label keeps its text, a tween the direction it last played;
// nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UITweener : MonoBehaviour
{
    public bool forward;

    public void PlayForward() { forward = true; }

    public void PlayReverse() { forward = false; }
}
