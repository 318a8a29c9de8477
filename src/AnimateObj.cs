/*
 * Moves a target back and forth between two points set relative to this object, using an iTween
 * ping-pong loop with linear or sine easing. Editor gizmos mark both points.
 */
using UnityEngine;

public class AnimateObj : MonoBehaviour
{
    public Transform MovingTarget;
    public float time = 0.1f;
    public Ease ease;
    public Vector3 startpoint;
    public Vector3 endpoint;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(startpoint, Vector3.one * 1);
        Gizmos.DrawWireCube(endpoint, Vector3.one * 1);
    }



    void Start()
    {

        // Both points are offsets from this object's position, so the target starts at startpoint
        // plus that position.
        MovingTarget.transform.position = startpoint + transform.position;
        if (ease == Ease.linear)
        {
            // time is the length of one leg of the loop.
            iTween.MoveTo(MovingTarget.gameObject, iTween.Hash("position", endpoint + transform.position, "time", time,
                "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
        }
        if (ease == Ease.sine)
        {
            iTween.MoveTo(MovingTarget.gameObject, iTween.Hash("position", endpoint + transform.position, "time", time,
                "looptype", iTween.LoopType.pingPong, "easeType", iTween.EaseType.easeInOutSine));
        }
    }


}

public enum Ease { linear, sine }
