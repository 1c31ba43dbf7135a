// The start: plays the game's scenes by typed lines (see README.md), and prints what a player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Scenes.Register();
        SceneManager.LoadScene(0);
        Play("- 1");
        Show();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Play(line);
            Show();
        }
    }

    // "KEYS FRAMES" holds keys or buttons ("Space+LeftArrow 10", "- 50" for none) for that many frames;
    // "click METHOD [ARG]" calls a public method of an active script, as a UI button does, and plays a frame.
    public static void Play(string line)
    {
        var words = line.Trim().Split(' ', 3);
        if (words[0] == "click" && words.Length > 1)
        {
            var script = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(words[1]) != null);
            script?.GetType().GetMethod(words[1]).Invoke(script, words.Length > 2 ? new object[] { words[2] } : null);
            words = new[] { "-", "1" };
        }
        if (words.Length != 2 || !int.TryParse(words[1], out int frames))
        {
            Console.WriteLine("? KEYS FRAMES, or click METHOD [ARG]");
            return;
        }
        Input.Hold(words[0] == "-" ? Array.Empty<string>() : words[0].Split('+'));
        PlayerLoop.Run(frames);
    }

    static void Show()
    {
        var scene = SceneManager.GetActiveScene();
        Console.WriteLine($"== {scene.name}, {Time.time:F2} s");
        foreach (var obj in scene.GetRootGameObjects())
        {
            var seen = new List<string> { obj.name, obj.transform.position.ToString() };
            if (!obj.activeSelf)
                seen.Add("inactive");
            if ((obj.GetComponent<Text>()?.text ?? obj.GetComponent<TextMesh>()?.text) is string text)
                seen.Add($"text \"{text}\"");
            if (obj.GetComponent<Image>() is Image image)
                seen.Add($"fill {image.fillAmount:F2}");
            if (obj.GetComponent<AudioSource>()?.isPlaying == true)
                seen.Add("sound playing");
            if (obj.GetComponent<ParticleSystem>()?.isPlaying == true)
                seen.Add("particles playing");
            Console.WriteLine("  " + string.Join("  ", seen));
        }
    }
}
