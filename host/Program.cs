using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: plays the game's scenes on the Unity stand-in from typed commands and prints the
/// screen after each one.
/// </summary>
public static class Program
{
    public static void Main() => Run(Console.In, Console.Out);

    /// <summary>Loads MainMenu, then runs one command a line until the input ends or the game quits.</summary>
    public static void Run(TextReader input, TextWriter output)
    {
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            Engine.Reset();
            SceneManager.sceneLoaded += Scenes.Build;
            SceneManager.LoadScene("MainMenu");
            Engine.Frame(0);
            Print(output);
            string line;
            while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
            {
                if (line.Trim() == "") continue;
                string error = Execute(line.Trim());
                if (error != null) output.WriteLine(error);
                else if (!Engine.QuitRequested) Print(output);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
    }

    /// <summary>Runs a command and the frames it takes; returns why it could not, or null.</summary>
    static string Execute(string line)
    {
        string verb = line.Split(' ')[0];
        string rest = line.Substring(verb.Length).Trim();
        string last = rest.Split(' ').Last();
        string label = rest.Substring(0, rest.Length - last.Length).Trim();
        switch (verb)
        {
            case "click":
                Button button = Find<Button>(rest);
                if (button == null) return "No button " + rest;
                button.onClick.Invoke();
                break;
            case "toggle":
                Toggle toggle = Find<Toggle>(label);
                if (toggle == null || (last != "on" && last != "off")) return "No toggle " + rest;
                toggle.isOn = last == "on";
                break;
            case "slide":
                Slider slider = Find<Slider>(label);
                if (slider == null || !float.TryParse(last, NumberStyles.Float, CultureInfo.InvariantCulture, out float value)) return "No slider " + rest;
                slider.value = value;
                break;
            case "wait":
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) return "Not a number of seconds: " + rest;
                for (int frame = 0; frame < Math.Round(seconds * 10); frame++) Engine.Frame(0.1f);
                break;
            default:
                return "Unknown command: " + line + " (click LABEL, toggle LABEL on|off, slide LABEL VALUE, wait SECONDS)";
        }
        Engine.Frame(0);
        return null;
    }

    /// <summary>The first active control whose object's name, or one of whose texts, is label.</summary>
    static T Find<T>(string label) where T : Component =>
        Engine.Roots.ToArray().SelectMany(Active).Select(shown => shown.GetComponent<T>())
            .FirstOrDefault(control => control != null && (control.gameObject.name == label || Active(control.gameObject).Any(shown => TextOf(shown) == label)));

    static IEnumerable<GameObject> Active(GameObject gameObject)
    {
        if (!gameObject.activeSelf) return Enumerable.Empty<GameObject>();
        return new[] { gameObject }.Concat(gameObject.transform.Cast<Transform>().SelectMany(child => Active(child.gameObject)));
    }

    static string TextOf(GameObject gameObject) => gameObject.GetComponent<Text>()?.text ?? gameObject.GetComponent<TextMeshProUGUI>()?.text;

    static void Print(TextWriter output)
    {
        output.WriteLine("== " + SceneManager.GetActiveScene().name + " ==");
        foreach (GameObject root in Engine.Roots.ToArray()) Print(root, 0, output);
    }

    /// <summary>Each active object that shows something, one line, indented by its depth.</summary>
    static void Print(GameObject gameObject, int depth, TextWriter output)
    {
        if (!gameObject.activeSelf) return;
        var shows = new List<string>();
        string text = TextOf(gameObject);
        if (!string.IsNullOrEmpty(text)) shows.Add("\"" + text.Replace("\n", " / ") + "\"");
        if (gameObject.GetComponent<Image>()?.sprite is Sprite sprite) shows.Add("[sprite " + sprite.name + "]");
        if (gameObject.GetComponent<RawImage>()?.texture is Texture texture)
        {
            shows.Add("[texture " + texture.name + (texture is WebCamTexture { isPlaying: true } ? ", playing" : "") + "]");
        }
        if (gameObject.GetComponent<AspectRatioFitter>() is AspectRatioFitter fitter) shows.Add("[aspect " + fitter.aspectRatio.ToString("0.####", CultureInfo.InvariantCulture) + "]");
        if (gameObject.GetComponent<Button>() != null) shows.Add("[button]");
        if (gameObject.GetComponent<Toggle>() is Toggle toggle) shows.Add("[toggle " + (toggle.isOn ? "on" : "off") + "]");
        if (gameObject.GetComponent<Slider>() is Slider slider)
        {
            shows.Add(string.Format(CultureInfo.InvariantCulture, "[slider {0:0.#} of {1:0.#}..{2:0.#}]", slider.value, slider.minValue, slider.maxValue));
        }
        if (shows.Count > 0) output.WriteLine(new string(' ', depth * 2) + gameObject.name + " " + string.Join(" ", shows));
        foreach (Transform child in gameObject.transform) Print(child.gameObject, depth + 1, output);
    }
}
