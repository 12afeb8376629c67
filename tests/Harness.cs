using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no objects left from another, drives the program through the example's
/// scenes and commands, and reads what it prints.
/// </summary>
public abstract class Harness : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Harness()
    {
        Restart();
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected static void Restart()
    {
        foreach (GameObject o in Host.Objects.ToArray()) UnityEngine.Object.Destroy(o);
        Host.QuitRequested = false;
    }

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    /// <summary>Boot as the program starts, one frame on: the title scene is up.</summary>
    protected static void Boot()
    {
        Scenes.Register();
        SceneManager.LoadScene("boot");
        Run("wait 0.1");
    }

    protected static void StartGame()
    {
        Boot();
        Run("send Title OnClickStart");
    }

    /// <summary>What was printed since the last call.</summary>
    protected string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    protected static void AssertAt(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.ToString(), actual.ToString());
    }
}
