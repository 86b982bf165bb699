using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays frames of the stand-in engine, and keeps what a call logs as an error.
/// </summary>
static class Scene
{
    public static void Play(int frames, float length)
    {
        for (int i = 0; i < frames; i++)
        {
            Player.PlayFrame(length);
        }
    }

    public static string Errors(Action action)
    {
        TextWriter console = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetError(console);
        }
        return log.ToString();
    }
}
