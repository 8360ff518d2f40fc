/*
 * Runs the example's scene for the tests: Start clears PlayerPrefs, lets the test store its own
 * values and starts the example, and Run passes command lines to the example one by one. Both
 * return everything the example printed, caught by pointing Console.Out at a buffer, and both fail
 * the test when that text contains "Exception in". Find and Get look objects and components up by
 * scene path. Tests in the assembly run one at a time because PlayerPrefs, Console.Out and the
 * running scene are shared.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scene with the example's commands and returns what they printed.
/// </summary>
public static class Play
{
    public static string Start(Action setPrefs = null)
    {
        PlayerPrefs.DeleteAll();
        // The values are set after the clear and before Start, so the scene reads them while
        // loading.
        setPrefs?.Invoke();
        return Capture(Example.Start);
    }

    public static string Run(params string[] lines)
    {
        return Capture(() =>
        {
            foreach (string line in lines)
            {
                Example.Run(line);
            }
        });
    }

    static string Capture(Action action)
    {
        TextWriter original = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            // Console.Out is restored in the finally block, so a throwing action does not leave
            // later output going into this buffer.
            Console.SetOut(original);
        }
        // Any captured output containing "Exception in" fails the calling test, even when nothing
        // was thrown.
        Assert.DoesNotContain("Exception in", output.ToString());
        return output.ToString();
    }

    public static GameObject Find(string path)
    {
        return EngineHost.Find(path, true);
    }

    public static T Get<T>(string path)
    {
        return Find(path).GetComponent<T>();
    }
}
