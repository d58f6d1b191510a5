// Plays the game through the example's host and scene table, as a user would with piped commands,
// and collects what it prints. Tests run one at a time: the engine stand-in is one static world.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Session : IDisposable
{
    readonly StringWriter output = new StringWriter();
    public readonly string PrefsFile = Path.GetTempFileName();
    public readonly Host Host;

    public Session(params string[] options)
    {
        File.Delete(PrefsFile);
        Engine.Out = TextWriter.Synchronized(output);
        Host = new Host(new[] { "--prefs", PrefsFile }.Concat(options).ToArray());
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public string Run(params string[] commands)
    {
        int start = output.ToString().Length;
        foreach (string command in commands) Host.Run(command);
        return output.ToString().Substring(start);
    }

    public string All { get { return output.ToString(); } }

    /// <summary>Runs frames until the condition holds (a background job may take a moment).</summary>
    public void WaitUntil(Func<bool> condition, float seconds = 10)
    {
        for (int i = 0; i < seconds * 60 && !condition(); i++)
        {
            Engine.Frame();
            System.Threading.Thread.Sleep(1);
        }
        Assert.True(condition());
    }

    public static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    public void Dispose()
    {
        Engine.Out = Console.Out;
        File.Delete(PrefsFile);
    }
}
