/*
 * Builds a mover that tweens from an object at the origin to one at (8, 0, 0) with scale 3 and a
 * 90-degree turn about up, then plays frames and checks position, scale and rotation against the
 * expected curve. The expected values put each tween at its end after 1 s of play, while the
 * reverse types reach toT halfway and come back. The helper sets BezierUp to +z, which the plane
 * curve test relies on.
 */
using UnityEngine;
using Xunit;

public class TweenTests
{
    private static CTweenTransform Tween(AbsTween.ReverseType reverseType, AbsTween.BezierLineType lineType = AbsTween.BezierLineType.Line)
    {
        GameObject from = new GameObject("From");
        GameObject to = new GameObject("To");
        to.transform.position = new Vector3(8, 0, 0);
        to.transform.localScale = new Vector3(3, 3, 3);
        to.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
        CTweenTransform tween = new GameObject("Mover").AddComponent<CTweenTransform>();
        tween.fromT = from.transform;
        tween.toT = to.transform;
        tween.isWorldTransform = true;
        tween.reverseType = reverseType;
        tween.bezierLineType = lineType;
        tween.BezierUp = new Vector3(0, 0, 1);
        return tween;
    }

    [Fact]
    public void TweenMovesScalesAndTurnsFromFromTToToT()
    {
        CTweenTransform tween = Tween(AbsTween.ReverseType.No_Reverse);
        Scene.Play(2, 0.25f);
        // Halfway through, position and scale both sit midway: x is 4 of 8, and scale is 2,
        // between the starting 1 and the target 3.
        Assert.Equal(new Vector3(4, 0, 0), tween.transform.position);
        Assert.Equal(new Vector3(2, 2, 2), tween.transform.localScale);
        Scene.Play(3, 0.25f);
        Assert.Equal(new Vector3(8, 0, 0), tween.transform.position);
        Assert.Equal(tween.toT.rotation, tween.transform.rotation);
    }

    [Fact]
    public void DelayAndLocalTransform()
    {
        CTweenTransform tween = Tween(AbsTween.ReverseType.No_Reverse);
        tween.delay = 0.5f;
        tween.isWorldTransform = false;
        tween.transform.parent = new GameObject("Parent").transform;
        tween.transform.parent.position = new Vector3(0, 10, 0);
        Scene.Play(1, 0.25f);
        // During the 0.5 s delay the mover stays at local zero, so its world position is the
        // parent's; after 1 s of play it is 0.5 s into the tween, and a local x of 4 lands at (4,
        // 10, 0).
        Assert.Equal(new Vector3(0, 10, 0), tween.transform.position);
        Scene.Play(3, 0.25f);
        Assert.Equal(new Vector3(4, 10, 0), tween.transform.position);
    }

    [Fact]
    public void ReverseTypesComeBackToFromT()
    {
        CTweenTransform mirror = Tween(AbsTween.ReverseType.Mirror_Reverse);
        CTweenTransform target = Tween(AbsTween.ReverseType.Target_Reverse);
        Scene.Play(2, 0.25f);
        Assert.Equal(new Vector3(8, 0, 0), mirror.transform.position);
        Assert.Equal(new Vector3(8, 0, 0), target.transform.position);
        // At 0.75 s the target reverse is halfway back at x 4; the mirror reverse is not checked
        // here, only where both end.
        Scene.Play(1, 0.25f);
        Assert.Equal(new Vector3(4, 0, 0), target.transform.position);
        Scene.Play(1, 0.25f);
        Assert.Equal(Vector3.zero, mirror.transform.position);
        Assert.Equal(Vector3.zero, target.transform.position);
    }

    [Fact]
    public void TwoFuctionSwitchesToTheReverseEasingPastHalfway()
    {
        CTweenTransform tween = Tween(AbsTween.ReverseType.Mirror_Reverse_TwoFuction);
        tween.tweenFunctionReverse = AbsTween.TweenFunction.EaseIn;
        Scene.Play(6, 0.125f);
        // Percent 0.75 is 0.5 of the mirrored way, eased in with power 2.
        Assert.Equal(new Vector3(2, 0, 0), tween.transform.position);
        // begin restarts the tween with the forward easing, Linear, in place of the reverse one.
        tween.begin();
        Assert.Equal(AbsTween.TweenFunction.Linear, tween.currentTweenFunction);
    }

    [Fact]
    public void PlaneBezierLeavesTheLineAndFollowsAMovedEnd()
    {
        CTweenTransform tween = Tween(AbsTween.ReverseType.No_Reverse, AbsTween.BezierLineType.Plane);
        Scene.Play(2, 0.25f);
        // Midway the plane curve bends 3 units off the straight x line, in y, at right angles to
        // the +z up vector.
        Assert.Equal(new Vector3(4, 3, 0), tween.transform.position);
        tween.toT.position = new Vector3(8, 0, 0.05f);
        Scene.Play(1, 0.25f);
        // A 0.05 move of toT leaves the stored end point unchanged, while the large move below is
        // followed all the way to the new end.
        Assert.Equal(new Vector3(8, 0, 0), tween.toV3);
        tween.toT.position = new Vector3(0, 8, 0);
        Scene.Play(1, 0.25f);
        Assert.Equal(new Vector3(0, 8, 0), tween.transform.position);
    }

    [Fact]
    public void EasingsRunFromZeroToOneAndElasticOvershoots()
    {
        CTweenTransform tween = Tween(AbsTween.ReverseType.No_Reverse);
        foreach (AbsTween.TweenFunction function in System.Enum.GetValues(typeof(AbsTween.TweenFunction)))
        {
            Assert.Equal(0, tween.InterValue(function, 0), 4);
            Assert.Equal(1, tween.InterValue(function, 1), 4);
        }
        Assert.Equal(0.25f, tween.InterValue(AbsTween.TweenFunction.EaseIn, 0.5f), 4);
        Assert.Equal(0.75f, tween.InterValue(AbsTween.TweenFunction.EaseOut, 0.5f), 4);
        // Elastic passes 1 at 0.7 and reaches 1.3 before settling, while Damp at halfway lands
        // between 0.6 and 0.7.
        Assert.Equal(1.3f, tween.InterValue(AbsTween.TweenFunction.Elastic, 0.7f), 4);
        Assert.InRange(tween.InterValue(AbsTween.TweenFunction.Damp, 0.5f), 0.6f, 0.7f);
    }
}
