using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Plays the example's own scenes by the lines a user types; one class, so no two tests share the engine at once.
public class GameTests
{
    static void Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Program.Play("- 1");
    }

    static void Play(params string[] lines) => Array.ForEach(lines, Program.Play);

    static void PlayUntil(string keys, Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
            Program.Play(keys + " 1");
        Assert.True(done());
    }

    static T Get<T>(string name) => SceneManager.GetActiveScene().GetRootGameObjects().First(g => g.name == name).GetComponent<T>();
    static Rocket Rocket => Get<Rocket>("Rocket");
    static Vector3 RocketAt => Rocket.transform.position;
    static float Fill(string bar) => Get<Image>(bar).fillAmount;

    [Fact]
    public void ThrustLiftsTheRocketAndItFallsBackOntoTheLaunchPad()
    {
        Load("Level 1");
        Play("Space 20");
        Assert.True(RocketAt.y > 2f);
        Assert.True(Fill("Fuel Bar") < 1f);
        Play("- 100");
        Assert.Equal(1.25f, RocketAt.y, 0.01f);
    }

    [Fact]
    public void FuelPickupRaisesFuelOnceAndCallsNoMissingMethod()
    {
        Load("Level 1");
        var errors = new StringWriter();
        var stderr = Console.Error;
        Console.SetError(errors);
        try
        {
            Play("Space 36");
            float before = Rocket.FuelAsPercentage;
            Play("- 30");
            Assert.Equal(before + 0.1f, Rocket.FuelAsPercentage, 0.001f);
        }
        finally { Console.SetError(stderr); }
        Assert.DoesNotContain("couldn't be called", errors.ToString());
    }

    [Fact]
    public void CoinsAddToTheScoreAndTheLastPlaysTheCounterSound()
    {
        Load("Level 1");
        Assert.Equal("2", Get<Text>("Coin Counter").text);
        Play("Space 36");
        Assert.Equal("1", Get<Text>("Coin Score").text);
        Assert.False(Get<AudioSource>("Coin Counter").isPlaying);
        Play("- 30");
        Assert.Equal("2", Get<Text>("Coin Score").text);
        Assert.Null(GameObject.Find("Coin 1"));
        Assert.True(Get<AudioSource>("Coin Counter").isPlaying);
    }
}
