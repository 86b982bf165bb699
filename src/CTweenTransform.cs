/*
 * Moves, scales and rotates this GameObject between two reference Transforms, either in a straight
 * line or along a cubic Bezier curve whose two control points sit beside the from-to line.
 * doUpdate turns the elapsed time fraction into a curve input for the chosen reverse mode and
 * passes both to setInterval. setInterval evaluates the path and writes the result through
 * SetTransform. begin picks a random angle and calls calculate, which caches the endpoint
 * positions in fromV3 and toV3 and derives BezierPoint1 and BezierPoint2 from them; setInterval
 * reruns calculate when an endpoint has drifted.
 */
using UnityEngine;

public class CTweenTransform : AbsTween
{
    public Transform fromT;
    public Transform toT;
    [HideInInspector]public float angle;

    /*********************ANIMATION PLAYER********************************/
    public override void doUpdate(float percent)
    {
        switch (reverseType)
        {
            case ReverseType.No_Reverse:
                setInterval(InterValue(currentTweenFunction, percent), percent);
                break;
            case ReverseType.Mirror_Reverse:
            case ReverseType.Mirror_Reverse_TwoFuction:
                // Mirror modes fold time into a triangle: percent 0.25 gives 0.5, 0.5 gives 1 and
                // 0.75 gives 0.5 again, so the object goes out and comes back along the same
                // forward path.
                setInterval(InterValue(currentTweenFunction, 1 - 2 * Mathf.Abs(0.5f - percent)), percent);
                break;
            case ReverseType.Target_Reverse:
            case ReverseType.Target_Reverse_TwoFuction:
                // Target modes restart the input each half, so percent 0.75 gives 0.5; setInterval
                // then uses the original percent to tell which half it is in and swaps the
                // endpoints for the second half.
                float i=0;
                if(percent>0.5f)
                {
                    i=2*(percent-0.5f);
                }
                else
                {
                    i=2*percent;
                }
                setInterval(InterValue(currentTweenFunction, i), percent);
                break;
        }
        // The swap to tweenFunctionReverse happens after this frame's value is computed, so the
        // reverse function takes effect from the next update past the halfway mark, and nothing
        // here switches it back.
        if(this.reverseType==ReverseType.Mirror_Reverse_TwoFuction||this.reverseType==ReverseType.Target_Reverse_TwoFuction)
        {
            if(percent>0.5f)
            {
                currentTweenFunction=tweenFunctionReverse;
            }
        }
    }

    /*********************ANIMATOR FUNCTION********************************/
    public override void begin()
    {
        base.begin();
        // The angle is drawn before calculate because the Random path type spins its offset
        // direction by it; it then stays fixed for the whole run.
        angle = Random.Range(0f, 360f);
        calculate();
    }

    private void calculate()
    {

        fromV3 = fromT.position;
        toV3 = toT.position;
        // For any other path type only the cached endpoints are stored, and no control points are
        // built.
        if (bezierLineType == BezierLineType.Plane)
        {
            // The offset is perpendicular to both BezierUp and the travel direction; if the two
            // are parallel the cross product is zero and both control points fall on the line.
            Vector3 up = Vector3.Cross(this.BezierUp, (this.toV3 - this.fromV3));

            up.Normalize();

            // BezierLength is a fraction along the from-to segment and BezierRadius the sideways
            // distance, so with the defaults 0.4 and 4 the first point sits 40% along and 4 units
            // off the line.
            this.BezierPoint1 = Vector3.Lerp(this.fromV3, this.toV3, this.BezierLength1) + up * this.BezierRadius1;

            this.BezierPoint2 = Vector3.Lerp(this.fromV3, this.toV3, this.BezierLength2) + up * this.BezierRadius2;
        }
        else if (bezierLineType == BezierLineType.Random)
        {
            Vector3 Direction = toV3 - fromV3;

            // Rotating world up about the travel direction gives a unit offset spun by angle;
            // subtracting it for the second point puts the two control points on opposite sides,
            // giving an S-shaped curve.
            Vector3 randomUp = Quaternion.AngleAxis(angle, Direction) * Vector3.up;

            BezierPoint1 = Vector3.Lerp(this.fromV3, this.toV3, this.BezierLength1) + randomUp * this.BezierRadius1;

            BezierPoint2 = Vector3.Lerp(this.fromV3, this.toV3, this.BezierLength2) - randomUp * this.BezierRadius2;
        }
    }


    /// <summary>
    /// Unity calls Reset when the component is added or reset in the Inspector, so these are the
    /// editor defaults.
    /// </summary>
    private void Reset()
    {
        easePower = 2;
        duration = 1.0f;
        delay = 0.0f;
        elasticRadius = 0.3f;
        BezierLength1 = 0.4f;
        BezierLength2 = 0.6f;
        BezierRadius1 = 4;
        BezierRadius2 = 4;
        dampLog = 2;
    }

    void SetTransform(Vector3 position, Vector3 scale, Quaternion q)
    {
        this.gameObject.transform.localScale = scale;
        // Scale is always written locally, while position and rotation go to world or local space
        // depending on isWorldTransform.
        if (isWorldTransform)
        {
            this.gameObject.transform.position = position;
            this.gameObject.transform.rotation = q;
        }
        else
        {
            this.gameObject.transform.localPosition = position;
            this.gameObject.transform.localRotation = q;
        }
    }
    public override void setInterval(float p, float timePercent)
    {
        if (this.bezierLineType == BezierLineType.Line)
        {
            switch (reverseType)
            {
                case ReverseType.No_Reverse:
                case ReverseType.Mirror_Reverse:
                case ReverseType.Mirror_Reverse_TwoFuction:
                    // Straight-line mode reads the live Transforms on every call, so moving
                    // targets are followed without recalculating anything.
                    SetTransform(Lerp(fromT.position, toT.position, p), Lerp(fromT.localScale, toT.localScale, p), SLerp(fromT.rotation, toT.rotation, p));
                    break;
                case ReverseType.Target_Reverse:
                case ReverseType.Target_Reverse_TwoFuction:
                    if (timePercent > 0.5f)
                    {
                        SetTransform(Lerp(toT.position,fromT.position, p), Lerp(toT.localScale, fromT.localScale, p), SLerp( toT.rotation,fromT.rotation, p));
                    }
                    else
                    {
                        SetTransform(Lerp(fromT.position, toT.position, p), Lerp(fromT.localScale, toT.localScale, p), SLerp(fromT.rotation, toT.rotation, p));
                    }
                    break;
            }
        }
        else
        {
            // Bezier mode uses cached positions; the control points are rebuilt only when either
            // endpoint has moved more than 0.1 in summed axis distance since the last calculate.
            if(size(fromT.position-fromV3)>0.1f||size(toT.position-toV3)>0.1f)
            {
                calculate();
            }
            switch (reverseType)
            {
                case ReverseType.No_Reverse:
                case ReverseType.Mirror_Reverse:
                case ReverseType.Mirror_Reverse_TwoFuction:
                {
                    float tt = p * p;
                    float ntt = (1 - p) * (1 - p);

                    // The weights (1-p)^3, 3p(1-p)^2, 3p^2(1-p) and p^3 sum to 1, so p=0 lands on
                    // fromV3 and p=1 on toV3.
                    SetTransform((1 - p) * (1 - p) * (1 - p) * this.fromV3 + 3 * ntt * p * this.BezierPoint1 + 3 * tt * (1 - p) * this.BezierPoint2 + tt * p * this.toV3, Lerp(fromT.localScale, toT.localScale, p), SLerp(fromT.rotation, toT.rotation, p));
                    break;
                    }
                case ReverseType.Target_Reverse:
                case ReverseType.Target_Reverse_TwoFuction:
                    if (timePercent > 0.5f)
                    {
                        float tt = p * p;
                        float ntt = (1 - p) * (1 - p);

                        // The second half walks the same curve backward, starting at toV3 and
                        // passing BezierPoint2 before BezierPoint1, so p=0 lands on toV3 and p=1
                        // on fromV3.
                        SetTransform((1 - p) * (1 - p) * (1 - p) * this.toV3 + 3 * ntt * p * this.BezierPoint2 + 3 * tt * (1 - p) * this.BezierPoint1 + tt * p * this.fromV3, Lerp(toT.localScale, fromT.localScale, p), SLerp(toT.rotation, fromT.rotation, p));
                    }
                    else
                    {
                        float tt = p * p;
                        float ntt = (1 - p) * (1 - p);

                        SetTransform((1 - p) * (1 - p) * (1 - p) * this.fromV3 + 3 * ntt * p * this.BezierPoint1 + 3 * tt * (1 - p) * this.BezierPoint2 + tt * p * this.toV3, Lerp(fromT.localScale, toT.localScale, p), SLerp(fromT.rotation, toT.rotation, p));
                    }
                    break;
            }
        }
    }

    public float size(Vector3 v)
    {
        // Sum of absolute components: (1, -2, 0.5) gives 3.5.
        return Mathf.Abs(v.x)+Mathf.Abs(v.y)+Mathf.Abs(v.z);
    }
}
