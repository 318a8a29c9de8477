/*
 * Moves its object back and forth along one local axis, by pos units over _time seconds, whenever
 * it is enabled.
 */
using UnityEngine;

public class ObjectTweener : MonoBehaviour
{

    public float _time;
    public float pos;
    public direction _Directionn;

    public enum direction
    {
        x,
        y,
        z
    }
    void Awake()
    {

    }

    void OnEnable()
    {
        // MoveBy is relative to the current position, pingPong repeats it forever, and
        // ignoretimescale keeps it moving while Time.timeScale is 0.
        if (_Directionn == direction.x)
            iTween.MoveBy(this.gameObject, iTween.Hash("x", pos, "time", _time, "islocal", true, "loopType", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        if (_Directionn == direction.y)
            iTween.MoveBy(this.gameObject, iTween.Hash("y", pos, "time", _time, "islocal", true, "loopType", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        if (_Directionn == direction.z)
            iTween.MoveBy(this.gameObject, iTween.Hash("z", pos, "time", _time, "islocal", true, "loopType", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }

    void OnDisable()
    {

    }
}
