/*
 * Sets the screen size and language, then builds each object and sets its scripts' fields before
 * the first PlayFrame. The player sends Awake and Start only when a frame plays, so the scripts
 * start with these values. The scheduler's coroutine belongs to the CameraFPS component and is
 * resumed inside the same frames.
 */
using System;
using UnityEngine;

/// <summary>
/// Does Unity's part: builds a small scene in code, plays about two seconds of frames and prints
/// what each script did, then calls the static helpers once each.
/// </summary>
class Program
{
    static void Main()
    {
        Screen.width = 1136;
        Screen.height = 640;
        Profile.Language = "Russian";

        GameObject start = new GameObject("Start");
        GameObject end = new GameObject("End");
        // End is 10 units along x from Start, which stays at the origin.
        end.transform.position = new Vector3(10, 0, 0);
        CTweenTransform tween = new GameObject("Mover").AddComponent<CTweenTransform>();
        tween.fromT = start.transform;
        tween.toT = end.transform;
        tween.isWorldTransform = true;
        tween.bezierLineType = AbsTween.BezierLineType.Plane;
        tween.BezierUp = new Vector3(0, 0, 1);
        tween.tweenFunction = AbsTween.TweenFunction.EaseOut;
        tween.duration = 1.5f;

        GameObject camera = new GameObject("Camera");
        CameraFPS fps = camera.AddComponent<CameraFPS>();
        MultiEditor editor = camera.AddComponent<MultiEditor>();
        editor.valu1 = 0.5f;
        GameObject spark = new GameObject("Spark");
        spark.AddComponent<DestroySelf>().destroyTime = 1;

        GameObject title = new GameObject("Title");
        title.transform.parent = camera.transform;
        LocalizationLabel label = title.AddComponent<LocalizationLabel>();
        label.key = "mission_complete";
        label.isUpper = true;
        label.suffix = "!";
        label.newLabel = new GameObject("TitleRu").AddComponent<UILabel>();

        int calls = 0;
        SchedulerData schedule = new SchedulerData(0.5f, 3, 0.5f, () => Console.WriteLine("  scheduler call " + ++calls + " at " + Time.realtimeSinceStartup + " s"));
        schedule.handle = schedule.RunFunction();
        // StartCoroutine runs the routine to its first yield at once; later steps come inside
        // PlayFrame, after the Update calls.
        fps.StartCoroutine(schedule.handle);

        for (int frame = 1; frame <= 40; frame++)
        {
            // Forty frames of 0.05 s make 2 s of real time, and at timeScale 1 each deltaTime is
            // also 0.05.
            Player.PlayFrame(0.05f);
            if (frame % 10 == 0)
            {
                // GUI.labels holds only what OnGUI drew in this frame. The spark check uses
                // Object's ==, which counts a destroyed object as null.
                Console.WriteLine(Time.realtimeSinceStartup + " s: mover at " + tween.transform.position + ", " + GUI.labels[0].text + ", spark " + (spark == null ? "destroyed" : "alive"));
            }
        }
        Console.WriteLine("title shown: " + title.activeSelf + "; label: " + label.newLabel.text + " at scale " + label.newLabel.transform.localScale);
        Console.WriteLine("MultiEditor valu1: " + editor.valu1);

        Console.WriteLine("JsonReader.wordByKey(\"play\"): " + JsonReader.wordByKey("play"));
        Console.WriteLine("Helper.GetGameObject(camera, \"Title\"), inactive: " + Helper.GetGameObject(camera, "Title").name);
        Console.WriteLine("Constants.Platform for 1136x640: " + Constants.Platform + " (IPhone5 = " + Constants.IPhone5 + ")");
        Console.WriteLine("CommonTools.FormatTime(3725): " + CommonTools.FormatTime(3725));
    }
}
