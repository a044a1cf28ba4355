using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts without a save and plays the host as a user does: commands in, screens out.</summary>
public abstract class Game
{
    protected Game()
    {
        PlayerPrefs.DeleteAll();
        System.Environment.SetEnvironmentVariable("WEBCAMS", null);
    }

    /// <summary>Starts the host, types the commands and returns everything it printed.</summary>
    protected static string Play(params string[] commands)
    {
        var output = new StringWriter();
        Program.Run(new StringReader(string.Join("\n", commands)), output);
        Assert.DoesNotMatch("(?m)^(No (button|toggle|slider) |Unknown command|Not a number|\\w+Exception)", output.ToString());
        return output.ToString();
    }

    /// <summary>The last screen that the commands left.</summary>
    protected static string Screen(params string[] commands)
    {
        string output = Play(commands);
        return output.Substring(output.LastIndexOf("== "));
    }

    /// <summary>A saved game, as PlayerPrefs.json holds it after New Game or a finished day.</summary>
    protected static void Save(int day, string girl, string language)
    {
        PlayerPrefs.SetInt("CurrentDay", day);
        PlayerPrefs.SetString("SelectedGirl", girl);
        PlayerPrefs.SetString("Language", language);
    }

    /// <summary>The commands that lead somewhere, then more.</summary>
    protected static string[] With(string[] start, params string[] commands) => [.. start, .. commands];
}
