/*
 * Checks CommonTools against fixed expected values: checker numbers and string coding must read
 * back, and vector text, angle wrapping, snapping to steps, time formats, the 1970-based
 * millisecond clock, gold cost and levels are tested. Two tests change process-wide state,
 * Time.timeScale and the TZ variable, and set it back so later tests see the defaults.
 */
using System;
using UnityEngine;
using Xunit;

public class CommonToolsTests
{
    [Fact]
    public void CheckerNumbersReadBack()
    {
        Assert.Equal(207, CommonTools.GetChecker(10));
        Assert.Equal(10, CommonTools.ReverseChecker(207));
        // A value above int range, five billion, must survive the round trip too.
        Assert.Equal(5000000000L, CommonTools.ReverseChecker(CommonTools.GetChecker(5000000000L)));
    }

    [Fact]
    public void StringCodingShiftsAndShiftsBack()
    {
        Assert.Equal("<=>", CommonTools.EncodeString(123));
        Assert.Equal(123, CommonTools.DecodeStringToInt("<=>"));
        Assert.Equal(1.5f, CommonTools.DecodeStringToFloat(CommonTools.EncodeString(1.5f)));
        Assert.Equal("Gold", CommonTools.DecodeString(CommonTools.EncodeString("Gold")));
        Assert.Equal(0, CommonTools.DecodeStringToInt("Gold"));
        Assert.Equal(0, CommonTools.DecodeStringToFloat("Gold"));
    }

    [Fact]
    public void VectorTextReadsBackAndKeepsThePartsBeforeAnError()
    {
        Assert.Equal("1.5,-2,3", CommonTools.Vector3ToString(new Vector3(1.5f, -2, 3)));
        Assert.Equal(new Vector3(1.5f, -2, 3), CommonTools.StringToVector3("1.5,-2,3"));
        Vector3 read = Vector3.one;
        // The errors text comes from Scene.Errors around the parse; read becomes (4, 0, 0), so the
        // 4 before the bad part is kept and the rest stay 0.
        string errors = Scene.Errors(() => read = CommonTools.StringToVector3("4,x"));
        Assert.Equal(new Vector3(4, 0, 0), read);
        Assert.Contains("FormatException", errors);
    }

    [Fact]
    public void AnglesSnappingAndTimeScale()
    {
        Assert.Equal(10, CommonTools.WrapAngle(370));
        Assert.Equal(170, CommonTools.WrapAngle(-190));
        // WrapAngle gives positive results here, 10 and 170, while WrapAngleY turns 190 into the
        // signed -170 and leaves x and z alone.
        Assert.Equal(new Vector3(5, -170, 5), CommonTools.WrapAngleY(new Vector3(5, 190, 5)));
        float[] steps = { 0, 10, 20 };
        // 15 lies midway between 10 and 20 and goes to the lower step; values outside go to the
        // nearest end, and an empty array gives the value back.
        Assert.Equal(10, CommonTools.Approximate(15, steps));
        Assert.Equal(20, CommonTools.Approximate(16, steps));
        Assert.Equal(0, CommonTools.Approximate(-5, steps));
        Assert.Equal(20, CommonTools.Approximate(25, steps));
        Assert.Equal(7, CommonTools.Approximate(7, new float[0]));
        Assert.Equal(3, CommonTools.Approximate(7, new float[] { 3 }));
        Assert.Equal(2, CommonTools.Min(3, 2));
        // Time.timeScale is static and shared with other tests, so it is put back to 1.
        Time.timeScale = 0.2f;
        Assert.Equal(0.5f, CommonTools.SlowTimeScale);
        Time.timeScale = 1;
        Assert.Equal(1, CommonTools.SlowTimeScale);
        Assert.Equal("android", CommonTools.GetPlatformName());
    }

    [Fact]
    public void TimeTextAndClock()
    {
        Assert.Equal("01:05", CommonTools.FormatTime(65));
        // 3725 s is 1 h 2 min 5 s, giving 1:02:05; a TimeSpan of 1 day 2 hours prints the days
        // first.
        Assert.Equal("1:02:05", CommonTools.FormatTime(3725));
        Assert.Equal("02:03:04", CommonTools.FormatTime(new TimeSpan(2, 3, 4)));
        Assert.Equal("1:02:00:00", CommonTools.FormatTime(new TimeSpan(1, 2, 0, 0)));
        DateTime dayAfter = new DateTime(1970, 1, 2, 0, 0, 1, DateTimeKind.Utc);
        // 86401000 ms is 86401 s, one day and one second after the 1970 epoch.
        Assert.Equal(dayAfter, CommonTools.FromJavaMillis("86401000"));
        Assert.Equal(dayAfter, CommonTools.FromJavaMillis(86401000L));
        Assert.Equal(DateTimeKind.Utc, CommonTools.FromJavaMillis(86401000L).Kind);
        // Seconds since 1970 are the same in every time zone.
        Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
        // Clearing the cache makes .NET read TZ again for the local zone; the finally block
        // restores both so no other test runs in Tokyo time.
        TimeZoneInfo.ClearCachedData();
        try
        {
            Assert.InRange(CommonTools.GetTime() - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -1, 1);
        }
        finally
        {
            Environment.SetEnvironmentVariable("TZ", null);
            TimeZoneInfo.ClearCachedData();
        }
    }

    [Fact]
    public void GoldCostGrowsByTier()
    {
        Assert.Equal(0, CommonTools.GetTimeCostGold(0));
        Assert.Equal(4, CommonTools.GetTimeCostGold(130));
        Assert.Equal(7, CommonTools.GetTimeCostGold(900));
        Assert.Equal(13, CommonTools.GetTimeCostGold(2700));
        Assert.Equal(18, CommonTools.GetTimeCostGold(5400));
        Assert.Equal(23, CommonTools.GetTimeCostGold(10800));
    }

    [Fact]
    public void LevelsFromExperience()
    {
        Assert.Equal(30, CommonTools.GetLevelNeedExp(1));
        Assert.Equal(60, CommonTools.GetLevelNeedExp(3));
        Assert.Equal(150, CommonTools.GetLevelNeedExp(0));
        Assert.Equal(150, CommonTools.GetLevelNeedExp(16));
        Assert.Equal(1, CommonTools.GetLevel(29));
        Assert.Equal(3, CommonTools.GetLevel(60));
        Assert.Equal(0, CommonTools.GetLevel(-1));
        Assert.Equal(0.5f, CommonTools.GetLevelPercent(45));
    }
}
