using UnityEngine;

/// <summary>
/// Base of the tweens: the inspector settings, the easing functions and the clock that drives
/// doUpdate from 0 to 1 over duration, after delay.
/// </summary>
public abstract class AbsTween : MonoBehaviour
{
    public enum ReverseType
    {
        No_Reverse,
        Mirror_Reverse,
        Mirror_Reverse_TwoFuction,
        Target_Reverse,
        Target_Reverse_TwoFuction,
    }

    public enum BezierLineType
    {
        Line,
        Plane,
        Random,
    }

    public enum TweenFunction
    {
        Linear,
        EaseIn,
        EaseOut,
        Elastic,
        Damp,
    }

    public ReverseType reverseType;
    public BezierLineType bezierLineType;
    public bool isWorldTransform;
    public float duration;
    public float delay;
    public float easePower;
    public float elasticRadius;
    public float dampLog;
    public Vector3 BezierUp = Vector3.up;
    public float BezierLength1;
    public float BezierLength2;
    public float BezierRadius1;
    public float BezierRadius2;
    public TweenFunction tweenFunction;
    public TweenFunction tweenFunctionReverse;

    [HideInInspector]public TweenFunction currentTweenFunction;
    [HideInInspector]public Vector3 fromV3;
    [HideInInspector]public Vector3 toV3;
    [HideInInspector]public Vector3 BezierPoint1;
    [HideInInspector]public Vector3 BezierPoint2;

    private float timer;
    private bool isPlaying;

    void Start()
    {
        begin();
    }

    void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        timer += Time.deltaTime;
        if (timer < delay)
        {
            return;
        }
        float percent = Mathf.Min((timer - delay) / duration, 1);
        doUpdate(percent);
        if (percent >= 1)
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// Plays the tween again from the start.
    /// </summary>
    public virtual void begin()
    {
        timer = 0;
        currentTweenFunction = tweenFunction;
        isPlaying = true;
    }

    public abstract void doUpdate(float percent);

    public abstract void setInterval(float p, float timePercent);

    /// <summary>
    /// Eases percent; every function gives 0 at 0 and 1 at 1.
    /// </summary>
    public float InterValue(TweenFunction function, float percent)
    {
        switch (function)
        {
            case TweenFunction.EaseIn:
                return Mathf.Pow(percent, easePower);
            case TweenFunction.EaseOut:
                return 1 - Mathf.Pow(1 - percent, easePower);
            case TweenFunction.Elastic:
                // Rises to 1 + elasticRadius at 70% of the time, then settles back onto 1.
                if (percent < 0.7f)
                {
                    return (1 + elasticRadius) * Mathf.Sin(percent / 0.7f * Mathf.PI / 2);
                }
                return 1 + elasticRadius * Mathf.Cos((percent - 0.7f) / 0.3f * Mathf.PI / 2);
            case TweenFunction.Damp:
                return Mathf.Log(1 + dampLog * percent) / Mathf.Log(1 + dampLog);
            default:
                return percent;
        }
    }

    /// <summary>
    /// Not clamped, so that an elastic overshoot shows.
    /// </summary>
    public Vector3 Lerp(Vector3 from, Vector3 to, float p)
    {
        return from + (to - from) * p;
    }

    public Quaternion SLerp(Quaternion from, Quaternion to, float p)
    {
        return Quaternion.Slerp(from, to, p);
    }
}
