/*
 * Runs a callback on a timer as a Unity coroutine: RunFunction waits startInterval, then calls the
 * callback once per timeInterval. The caller starts the returned enumerator and may keep it in
 * handle.
 */
using UnityEngine;
using System.Collections;
using System;

public delegate void SchedulerCallback();

public class SchedulerData
{
    private float startInterval = 0;
    private int runCount = 0;
    private float timeInterval = 1;
    private SchedulerCallback callback;
    private bool isPause = false;
    public IEnumerator handle;
    public SchedulerData(float _startInterval = 0, int _runCount = 0, float _timeInterval = 1,SchedulerCallback _callback = null)
    {
        this.startInterval = _startInterval;
        this.runCount = _runCount;
        this.timeInterval = _timeInterval;
        this.callback = _callback;
    }

    public IEnumerator RunFunction()
    {
        yield return new WaitForSeconds(startInterval);
        int count = 0;
        while (true)
        {
            // A runCount of 0 or less means no limit; with 3, the loop ends one interval after the
            // third call.
            if (0 < runCount && runCount <= count)
            {
                break;
            }

            if (isPause)
            {
                continue;
            }

            if (callback != null)
            {
                // Exceptions from the callback are logged and still count as a run.
                try
                {
                    callback();
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }
            count++;
            yield return new WaitForSeconds(timeInterval);
        }
    }
}
