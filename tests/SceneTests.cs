/*
 * Runs components through Scene.Play and checks timing, localization and scheduling by what they
 * leave behind: labels drawn, objects destroyed or toggled, and callback counts. Each test that
 * changes Time.timeScale or Profile.Language puts it back in a finally block, because that state
 * is static and shared with the tests that follow.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Fact]
    public void CameraFpsCountsFramesInRealTimeAndDrawsThem()
    {
        Screen.height = 600;
        new GameObject("Camera").AddComponent<CameraFPS>();
        Time.timeScale = 0;
        try
        {
            // Ten frames of 0.3 s pass with the clock stopped, so the frame counter has to use
            // unscaled time; the label is expected at y 570, which is 30 pixels above the
            // 600-pixel screen height.
            Scene.Play(10, 0.3f);
        }
        finally
        {
            Time.timeScale = 1;
        }
        Assert.Contains(GUI.labels, label => label.text == "4 FPS" && label.position.y == 570);
    }

    [Fact]
    public void DestroySelfGoesAfterItsTimeInScaledTimeOnly()
    {
        GameObject spark = new GameObject("Spark");
        spark.AddComponent<DestroySelf>().destroyTime = 0.5f;
        Time.timeScale = 0;
        try
        {
            Scene.Play(4, 0.25f);
        }
        finally
        {
            Time.timeScale = 1;
        }
        // The four paused frames add no scaled time, so the spark needs two more 0.25 s frames to
        // reach its 0.5 s.
        Scene.Play(1, 0.25f);
        Assert.True(spark != null);
        Scene.Play(1, 0.25f);
        Assert.True(spark == null);
    }

    [Fact]
    public void LocalizationLabelShowsTheWordOfTheLanguage()
    {
        GameObject title = new GameObject("Title");
        LocalizationLabel label = title.AddComponent<LocalizationLabel>();
        label.key = "play";
        label.isUpper = true;
        label.suffix = "!";
        label.newLabel = new GameObject("TitleRu").AddComponent<UILabel>();
        label.newLabel.transform.localScale = new Vector3(2, 2, 2);
        Profile.Language = "Russian";
        try
        {
            Scene.Play(1, 0.1f);
        }
        finally
        {
            Profile.Language = "English";
        }
        // Switching language hides this label and shows the other one, with the key's word in
        // capitals plus the suffix and a scale of its own; ResetLanguage below restores the scale
        // it had before.
        Assert.False(title.activeSelf);
        Assert.True(label.newLabel.gameObject.activeSelf);
        Assert.Equal("ИГРАТЬ!", label.newLabel.text);
        Assert.Equal(new Vector3(1.4f, 1.7f, 1), label.newLabel.transform.localScale);

        label.ResetLanguage();
        Assert.True(title.activeSelf);
        Assert.False(label.newLabel.gameObject.activeSelf);
        Assert.Equal(new Vector3(2, 2, 2), label.newLabel.transform.localScale);
    }

    [Fact]
    public void WordResourcesReadsEachLanguageAndMarksMissingKeys()
    {
        Assert.Equal("Spielen", WordResources.GetWord("play", "German"));
        Assert.Equal("Key No Found:nope", WordResources.GetWord("nope", "German"));
    }

    [Fact]
    public void SchedulerCallsBackAfterStartThenEveryIntervalRunCountTimes()
    {
        int calls = 0;
        // The callback starts after 0.5 s, then repeats every 1 s for three runs, so calls land at
        // 0.5, 1.5 and 2.5 s of play, and the checks at 0.5, 1.5 and 6.5 s follow that timeline.
        SchedulerData schedule = new SchedulerData(0.5f, 3, 1, () => calls++);
        schedule.handle = schedule.RunFunction();
        new GameObject("Host").AddComponent<MultiEditor>().StartCoroutine(schedule.handle);
        Scene.Play(1, 0.25f);
        Assert.Equal(0, calls);
        Scene.Play(1, 0.25f);
        Assert.Equal(1, calls);
        Scene.Play(4, 0.25f);
        Assert.Equal(2, calls);
        Scene.Play(20, 0.25f);
        Assert.Equal(3, calls);
    }

    [Fact]
    public void SchedulerWithoutRunCountGoesOnAfterAnException()
    {
        int calls = 0;
        // A run count of 0 keeps repeating, and every call throws, yet with a 0.5 s interval the 2
        // s of play below still gives four calls.
        SchedulerData schedule = new SchedulerData(0, 0, 0.5f, () => { calls++; throw new InvalidOperationException("boom"); });
        schedule.handle = schedule.RunFunction();
        GameObject host = new GameObject("Host");
        string errors = Scene.Errors(() =>
        {
            host.AddComponent<MultiEditor>().StartCoroutine(schedule.handle);
            Scene.Play(8, 0.25f);
        });
        Assert.Equal(4, calls);
        Assert.Contains("boom", errors);
        // The endless schedule stops only with its host, and the extra frame lets the destroy take
        // effect before the next test runs.
        UnityEngine.Object.Destroy(host);
        Scene.Play(1, 0.25f);
    }
}
