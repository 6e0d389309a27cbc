using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, on the Menu scene, and drives it with the host's commands.
/// The engine state is static, so tests run one at a time.
/// </summary>
public abstract class Play
{
    protected readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Console.SetOut(output);
        Host.Start();
    }

    /// <summary>Runs host commands; nothing they start may throw.</summary>
    protected void Do(params string[] lines)
    {
        foreach (string line in lines)
            Host.Run(line);
        Assert.DoesNotContain("Exception", output.ToString());
    }

    protected static GameObject Get(string name) => Host.Named(name);
    protected static bool Active(string name) => Get(name).activeInHierarchy;
    protected static string Text(string name) => Get(name).GetComponent<Text>().text;
    protected static string Sprite(string name) => Get(name).GetComponent<Image>().sprite.name;
    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
}
