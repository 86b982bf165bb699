/*
 * Static helpers with no shared state beyond constants: reversible integer and string encodings,
 * vector and time formatting, angle wrapping, value snapping, gold cost by time, and level lookup
 * from total experience. The encode and decode pairs are inverses, so a value must be decoded with
 * the same offset or checker constants it was encoded with. GetLevel and GetLevelPercent both walk
 * the per-level requirements from GetLevelNeedExp.
 */
using UnityEngine;
using System;

public class CommonTools
{
    private const int codeOffset = 11;

	private static System.DateTime _Time1970 = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
	public static System.DateTime Time1970
	{
		get
		{
			return _Time1970;
		}
	}
	
	//Use tricky
	private static int intCheckerAdd = 137;
	private static long longCheckerAdd = 32252144;

	
	/// <summary>
	/// Multiplying by 7 and adding a constant is undone by ReverseChecker: 5 becomes 35 + 137 =
	/// 172, and (172 - 137) / 7 = 5. A value not produced by GetChecker reverses to a truncated
	/// quotient rather than failing.
	/// </summary>
	public static int GetChecker(int number)
	{
		return number * 7 + intCheckerAdd;
	}
	
	public static int ReverseChecker(int checker)
	{
		return (checker - intCheckerAdd) / 7;
	}
	
	public static long GetChecker(long number)
	{
		return number * 7 + longCheckerAdd;
	}
	
	public static long ReverseChecker(long checker)
	{
		return (checker - longCheckerAdd) / 7;
	}

    public static long Min(long n1, long n2)
    {
        if (n1 > n2)
        {
            return n2;
        }
        else
        {
            return n1;
        }
    }

    public static string Vector3ToString(Vector3 vec)
    {
        return vec.x + "," + vec.y + "," + vec.z;
    }

    /// <summary>
    /// Expects three comma-separated numbers as written by Vector3ToString; on a missing part or
    /// parse error the exception is logged and any components not yet parsed stay zero.
    /// </summary>
    public static Vector3 StringToVector3(string str)
    {
        string[] str_split = str.Split(',');
        Vector3 v = Vector3.zero;
        try
        {
            v.x = float.Parse(str_split[0]);
            v.y = float.Parse(str_split[1]);
            v.z = float.Parse(str_split[2]);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }

        return v;
    }

    /// <summary>
    /// Brings any angle into -180..180 by whole turns: 370 becomes 10 and -190 becomes 170, while
    /// exactly 180 and -180 are left as they are.
    /// </summary>
    public static float WrapAngle(float angle)
    {
        while (angle > 180)
        {
            angle -= 360;
        }
        while (angle < -180)
        {
            angle += 360;
        }

        return angle;
    }
	
	public static Vector3 WrapAngleY(Vector3 eulerAngle)
    {
        while (eulerAngle.y > 180)
        {
            eulerAngle.y -= 360;
        }
        while (eulerAngle.y < -180)
        {
            eulerAngle.y += 360;
        }
		
		return eulerAngle;
    }

    /// <summary>
    /// Snaps value to the nearest entry of an array treated as ascending, clamping at both ends,
    /// and a tie at the midpoint goes to the lower entry. With {0, 10, 20}, 14 gives 10, 15 gives
    /// 10 and 16 gives 20. An empty array returns value unchanged.
    /// </summary>
    public static float Approximate(float value, float[] array)
    {
        if (array.Length <= 0)
            return value;

        if (array.Length <= 1)
            return array[0];

        if (value <= array[0])
            return array[0];

        if (value >= array[array.Length - 1])
            return array[array.Length - 1];

        for (int i = 1; i < array.Length; ++i)
        {
            if (value <= array[i])
            {
                if (value <= (array[i - 1] + array[i]) / 2)
                    return array[i - 1];
                else
                    return array[i];
            }
        }

        return value;
    }

    public static float SlowTimeScale
    {
        get
        {
            // Never below half speed, even when Time.timeScale is 0.
            return Mathf.Max(Time.timeScale, 0.5f);
        }
    }

    #region string operation
    public static string EncodeString<T>(T obj)
    {
        return EncodeString(obj.ToString());
    }

    public static string EncodeString(UnityEngine.Object obj)
    {
        return EncodeString(obj.ToString());
    }

    /// <summary>
    /// Each character is shifted up by codeOffset, and the Decode methods shift it back down, so
    /// decoding returns the original text.
    /// </summary>
    public static string EncodeString(string str)
    {
        string ret = string.Empty;
        for (int i = 0; i < str.Length; i++)
        {
            ret += (char)((int)str[i] + codeOffset);
        }

        return ret;
    }

    /// <summary>
    /// Text that does not decode to a valid integer gives 0 rather than throwing.
    /// </summary>
    public static int DecodeStringToInt(string str)
    {
        string ret = string.Empty;
        for (int i = 0; i < str.Length; i++)
        {
            ret += (char)((int)str[i] - codeOffset);
        }
        int num = 0;
        try
        {
            num = int.Parse(ret);
        }
        catch (Exception)
        { }
        return num;
    }
	
	public static float DecodeStringToFloat(string str)
    {
        string ret = string.Empty;
        for (int i = 0; i < str.Length; i++)
        {
            ret += (char)((int)str[i] - codeOffset);
        }
		float num = 0;
        try
        {
            num = float.Parse(ret);
        }
        catch (Exception)
        { }
        return num;
    }

    public static string DecodeString(string str)
    {
        string ret = string.Empty;
        for (int i = 0; i < str.Length; i++)
        {
            ret += (char)((int)str[i] - codeOffset);
        }

        return ret;
    }

    /// <summary>
    /// format seconds to 00:00:00
    /// </summary>
    /// <param name="seconds"></param>
    /// <returns></returns>
    public static string FormatTime(int seconds)
    {
        // Hours appear only when nonzero and are not padded: 3725 gives "1:02:05", while 125 gives
        // "02:05".
        string ret = string.Empty;

        int hours = seconds / 3600;
        seconds = seconds - hours * 3600;
        int minutes = seconds / 60;
        seconds = seconds - minutes * 60;
        ret = minutes.ToString("#00") + ":" + seconds.ToString("#00");
        if (hours > 0)
        {
            ret = hours + ":" + ret;
        }
        return ret;
    }

    /// <summary>
    /// format timeSpan to 000:00:00:00
    /// </summary>
    /// <param name="timeSpan"></param>
    /// <returns></returns>
    public static string FormatTime(TimeSpan timeSpan)
    {
        // Days are prefixed only when positive, while hours, minutes and seconds are always two
        // digits.
        string ret = string.Empty;
        if (timeSpan.Days > 0)
        {
            ret += timeSpan.Days + ":";
        }

        ret += timeSpan.Hours.ToString("#00") + ":";
        ret += timeSpan.Minutes.ToString("#00") + ":";
        ret += timeSpan.Seconds.ToString("#00");

        return ret;
    }

    public static DateTime FromJavaMillis(string millisecondsStr)
    {
        long milliseconds = long.Parse(millisecondsStr);

        long ticks = Time1970.Ticks;

        // Milliseconds since the Unix epoch are scaled by 10,000 ticks each and added to the
        // epoch's ticks, giving a UTC time.
        long ticksNew = ticks + milliseconds * TimeSpan.TicksPerMillisecond;

        return new DateTime(ticksNew, DateTimeKind.Utc);
    }

    public static DateTime FromJavaMillis(long milliseconds)
    {
        long ticks = Time1970.Ticks;

        long ticksNew = ticks + milliseconds * TimeSpan.TicksPerMillisecond;

        return new DateTime(ticksNew, DateTimeKind.Utc);
    }

    #endregion

    public static int GetTimeCostGold(float seconds)
    {
        // Cost rises in tiers, each one counted from where the previous tier ended: up to 10
        // minutes it is 2 per started 2 minutes, so 300 s costs 2 * ceil(2.5) = 6.
        if (seconds <= 0)
        {
            return 0;
        }
        else if (seconds <= 10 * 60)
        {
            return 2 * Mathf.CeilToInt(seconds / (2 * 60));
        }
        else if (seconds <= 30 * 60)
        {
            return 5 + 1 * Mathf.CeilToInt((seconds - 10 * 60) / (4 * 60));
        }
        else if (seconds <= 60 * 60)
        {
            return 10 + 1 * Mathf.CeilToInt((seconds - 30 * 60) / (6 * 60));
        }
        else if (seconds <= 2 * 60 * 60)
        {
            return 15 + 1 * Mathf.CeilToInt((seconds - 1 * 60 * 60) / (12 * 60));
        }
        else
        {
            // Beyond two hours, time is measured from the two-hour mark: 10800 s costs
            // 20+ceil(3600/1200) = 23.
            return 20 + 1 * Mathf.CeilToInt((seconds - 2 * 60 * 60) / (20 * 60));
        }
    }

    static int[] expNeedArray = new int[] { 30, 30, 60, 90, 100, 105, 110, 115, 120, 125, 130, 135, 140, 145, 150 };

    public static int GetLevelNeedExp(int level)
    {
        // Levels are 1-based, so level 1 needs 30, and any level outside 1..15 needs 150.
        level--;
        if (level >= expNeedArray.Length || level < 0)
            return 150;
        return expNeedArray[level];
    }


    public static int GetLevel(int exp)
    {
        int curLevel = 1;

        // Requirements are subtracted until the remainder goes negative, so reaching a threshold
        // exactly counts as the next level: 0 exp is level 1 and 30 exp is level 2.
        while (exp >= 0)
        {
            exp -= GetLevelNeedExp(curLevel);
            curLevel++;
        }

        return curLevel - 1;
    }

    public static float GetLevelPercent(int exp)
    {
        int curLevel = 1;

        while (exp >= 0)
        {
            exp -= GetLevelNeedExp(curLevel);
            curLevel++;
        }
        curLevel--;

        int level_exp = GetLevelNeedExp(curLevel);

        // Adding back the last requirement gives progress into the current level: 45 exp leaves
        // -15 after two levels, so the result is level 2 at 15 / 30 = 0.5.
        exp += level_exp;

        return (float)exp / (float)level_exp;
    }

    public static long GetTime()
    {
        // Seconds since the Unix epoch in UTC, rounded to the nearest whole second.
        return Convert.ToInt64((DateTime.UtcNow - Time1970).TotalSeconds);
    }

    public static string GetPlatformName()
    {
        return "android";
    }
}
