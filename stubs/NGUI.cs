// Small working replacements for NGUI's UILabel and IgnoreTimeScale.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
}

public class IgnoreTimeScale : MonoBehaviour
{
    private float lastRealTime = Time.realtimeSinceStartup;

    /// <summary>
    /// The real time passed since the previous call, whatever Time.timeScale is.
    /// </summary>
    public float UpdateRealTimeDelta()
    {
        float delta = Time.realtimeSinceStartup - lastRealTime;
        lastRealTime = Time.realtimeSinceStartup;
        return delta;
    }
}
