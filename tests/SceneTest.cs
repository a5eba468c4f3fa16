using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the scene as the start does, on its own PlayerPrefs file, and reads what the
/// game prints.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly string FPrefsFile = Path.GetTempFileName();
    protected readonly StringWriter FOutput = new StringWriter();
    protected Scene scene;

    protected SceneTest()
    {
        File.Delete(FPrefsFile);
        Console.SetOut(FOutput);
        Start();
    }

    public void Dispose()
    {
        File.Delete(FPrefsFile);
    }

    protected void Start(RuntimePlatform platform = RuntimePlatform.Android)
    {
        scene = new Scene(FPrefsFile, platform);
        scene.Run(0.5f);
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.True(scene.Command(command), command);
        }
    }

    protected void PlayChallengeRun()
    {
        Do("play");
        for (int i = 0; i < 6; i++)
        {
            Do("debug clear");
        }
    }

    protected static string InOrder(int size)
    {
        string text = "";
        for (int i = 1; i <= size * size; i++)
        {
            text += (i < size * size ? i.ToString() : ".").PadLeft(3) + (i % size == 0 ? "\n" : "");
        }
        return text;
    }
}
