/*
 * Drives the example game through Program.Play with the lines a user would type, and checks
 * positions, bar fills, texts and scenes after each stretch of frames. Load registers the build
 * list, queues the named scene and plays one idle frame; at the end of that frame the scene is
 * built and its scripts get Awake and Start. Engine state is static, so time, held keys, the
 * active scene and the time scale carry across calls and tests. At time scale 1 each frame is 0.02
 * s, so "Space 20" is 0.4 s of thrust.
 */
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

    /// <summary>
    /// Plays one frame at a time for at most 500 frames (10 s), checking done before each, and
    /// fails the test if done still does not hold.
    /// </summary>
    static void PlayUntil(string keys, Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
            Program.Play(keys + " 1");
        Assert.True(done());
    }

    /// <summary>
    /// Reads the active scene's root objects, inactive ones included, unlike GameObject.Find; First
    /// throws if no object has the name.
    /// </summary>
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
        // The rocket is 2 high, so with its centre at 1.25 its base sits on the pad's top at 0.25,
        // where push-out stops its fall.
        Assert.Equal(1.25f, RocketAt.y, 0.01f);
    }

    [Fact]
    public void FuelPickupRaisesFuelOnceAndCallsNoMissingMethod()
    {
        Load("Level 1");
        var errors = new StringWriter();
        var stderr = Console.Error;
        // Debug.LogError writes to Console.Error, and the stub's Invoke logs through it when a
        // method is missing, so the captured text shows any such call.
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
        // Two objects in Level 1 carry the Coins tag.
        Assert.Equal("2", Get<Text>("Coin Counter").text);
        Play("Space 36");
        Assert.Equal("1", Get<Text>("Coin Score").text);
        Assert.False(Get<AudioSource>("Coin Counter").isPlaying);
        Play("- 30");
        Assert.Equal("2", Get<Text>("Coin Score").text);
        Assert.Null(GameObject.Find("Coin 1"));
        Assert.True(Get<AudioSource>("Coin Counter").isPlaying);
    }

    [Fact]
    public void BoostBurnsFuelUntilNoneIsLeftThenNoLongerLifts()
    {
        Load("Level 1");
        Play("Boost 120");
        Assert.Equal(0f, Fill("Fuel Bar"));
        float speed = Rocket.GetComponent<Rigidbody>().velocity.y;
        Play("Boost 5");
        // Gravity alone takes 9.81 × 0.02 × 5 ≈ 0.98 off the vertical speed in these 5 frames, so
        // a drop over 0.9 means the boost adds almost no lift.
        Assert.True(Rocket.GetComponent<Rigidbody>().velocity.y < speed - 0.9f);

        // Frames of half the time, as on a machine twice as fast: 0.4 s of boost still burns a fifth.
        Load("Level 1");
        Time.timeScale = 0.5f;
        Play("Boost 40");
        // Set back before the assertion, so a failing check leaves no half-speed frames for later
        // tests.
        Time.timeScale = 1f;
        Assert.Equal(0.8f, Fill("Fuel Bar"), 0.001f);
    }

    [Fact]
    public void LeftAndRightTiltTheRocketAndThrustPushesItSideways()
    {
        Load("Level 1");
        Play("Left 10");
        Assert.True(Rocket.transform.up.x < -0.4f);
        Play("Space 10");
        Assert.True(RocketAt.x < -0.1f);
        Play("RightArrow 20");
        Assert.True(Rocket.transform.up.x > 0.4f);
        float speed = Rocket.GetComponent<Rigidbody>().velocity.x;
        Play("Space 10");
        Assert.True(Rocket.GetComponent<Rigidbody>().velocity.x > speed + 1f);
    }

    [Fact]
    public void PickupsFillUpToTheirMaximumAndOnlyForThePlayer()
    {
        Load("Level 1");
        Get<Fuels>("Fuel").fuelPoint = 1000f;
        Rocket.CurrentHealthPoints = 90f;
        Play("Space 40", "- 30");
        Assert.Equal(1f, Rocket.FuelAsPercentage);
        Assert.Equal(100f, Rocket.CurrentHealthPoints);
        Assert.Equal(1f, Fill("Health Bar"));

        Load("Level 1");
        // Untagged, the rocket is expected to leave Coin 1 in place, and its fuel to be what 40
        // frames of thrust leave with no pickup added.
        Rocket.gameObject.tag = "Untagged";
        Play("Space 40", "- 30");
        Assert.NotNull(GameObject.Find("Coin 1"));
        Assert.Equal(0.6f, Rocket.FuelAsPercentage, 0.001f);
    }

    [Fact]
    public void DeadObstacleHurtsUntilTheRocketExplodesAndTheLevelLoadsAgain()
    {
        Load("Level 1");
        var rocket = Rocket;
        Play("LeftArrow 10", "Space 30");
        PlayUntil("-", () => rocket.CurrentHealthPoints < 100f);
        float hit = rocket.CurrentHealthPoints;
        Play("- 1");
        Assert.True(rocket.CurrentHealthPoints < hit);
        // GameObject.Find sees only active objects, so this loop ends once the explosion
        // particle's object is active.
        PlayUntil("-", () => GameObject.Find("Explosion Particle") != null);
        float fuel = rocket.FuelAsPercentage;
        Play("Space 10");
        Assert.Equal(fuel, rocket.FuelAsPercentage);
        Play("- 150");
        // 150 frames are 3 s; a fresh Level 1 has been built, so the Rocket property now finds a
        // new instance while rocket keeps the old one.
        Assert.NotSame(rocket, Rocket);
        Assert.Equal("Level 1", SceneManager.GetActiveScene().name);

        // With the rocket's own handling off, Obstacles alone still damages it.
        Play("C 1", "LeftArrow 10", "Space 30");
        PlayUntil("-", () => Rocket.CurrentHealthPoints < 100f);
    }

    [Fact]
    public void ShurikenHurtsTheRocketWhileTouchingIt()
    {
        Load("Level 1");
        PlayUntil("Space", () => Rocket.CurrentHealthPoints < 100f);
        float hit = Rocket.CurrentHealthPoints;
        // The shuriken is a trigger, so every frame of overlap sends OnTriggerStay; one more frame
        // of contact is expected to cost health again.
        Play("Space 1");
        Assert.True(Rocket.CurrentHealthPoints < hit);
    }

    static void FlyToTheFinish() =>
        Play("LeftArrow 10", "Space 15", "- 60", "RightArrow 20", "Space 25", "- 100");

    [Fact]
    public void ButtonBreaksTheWallAndTheFinishLoadsTheNextLevel()
    {
        Load("Level 1");
        Play("LeftArrow 10", "Space 15");
        Assert.NotNull(GameObject.FindGameObjectWithTag("Break"));
        Play("- 60");
        Assert.Null(GameObject.FindGameObjectWithTag("Break"));
        Play("RightArrow 20", "Space 25");
        PlayUntil("-", () => Get<ParticleSystem>("Win Particle").isPlaying);
        // The next level loads only after a delay: Level 1 is still active 145 frames (2.9 s)
        // after the win particle starts, and build index 3, Level 2, is active ten frames later.
        Play("- 145");
        Assert.Equal("Level 1", SceneManager.GetActiveScene().name);
        Play("- 10");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void BallFallsOntoTheStartAndOpensTheFinish()
    {
        Load("Level 1");
        Play("- 10");
        // Gravity alone gives -1.96 after 10 frames (10 × 0.02 × 9.81), so passing this needs more
        // downward speed than the fall itself.
        Assert.True(Get<Rigidbody>("Ball").velocity.y < -2.5f);
        Assert.Null(GameObject.Find("Finish"));
        Play("- 40");
        Assert.NotNull(GameObject.Find("Finish"));
    }

    [Fact]
    public void PauseStopsTimeAndTheMenuButtonsLoadScenes()
    {
        Load("Level 1");
        Play("click onPauuseButtonClick", "Space 10");
        Assert.Null(GameObject.Find("Rocket"));
        Assert.NotNull(GameObject.Find("Pause menu"));
        // Get reads inactive objects too, so the hidden rocket's position shows that 10 frames of
        // Space left it on the pad.
        Assert.Equal(1.25f, RocketAt.y, 0.01f);
        Play("click onResumeClick", "Space 10");
        Assert.NotNull(GameObject.Find("Rocket"));
        Assert.Null(GameObject.Find("Pause menu"));
        Assert.True(RocketAt.y > 1.3f);
        Play("click onSelectLevelClick");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Load("Level 1");
        Play("click onMainMenuClick");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void LevelManagerLoadsByNameAndQuits()
    {
        Load("Main Menu");
        // Play splits a line into at most three words, so "Level 2" stays one argument to
        // LoadLevel.
        Play("click LoadLevel Level 2");
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
        Load("Level Select");
        bool quit = false;
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        Play("click QuitRequest");
        Application.quitting -= quitting;
        Assert.True(quit);
    }

    [Fact]
    public void LaunchPadButtonIsActivatedWhileTheRocketRestsOnIt()
    {
        Load("Level 1");
        Play("RightArrow 10", "Space 15", "- 130");
        Assert.Equal("Activated", Get<TextMesh>("Activation Text").text);
        Assert.NotNull(GameObject.Find("Launch Finish"));
        Play("Space 5");
        Assert.Equal("Deactivated", Get<TextMesh>("Activation Text").text);
        Assert.Null(GameObject.Find("Launch Finish"));
    }

    [Fact]
    public void ObstaclesOscillateSpinAndTheCameraFollows()
    {
        Load("Level 1");
        Play("Space 25");
        // A quarter turn about z sends the spinner's up axis to -x and leaves forward on +z, as
        // these checks expect after 25 frames.
        Assert.True(Get<Transform>("Spinner").up.x < -0.9f);
        Assert.Equal(1f, Get<Transform>("Spinner").forward.z, 0.001f);
        Assert.Equal(RocketAt.y, Get<Transform>("Main Camera").position.y);
        var xs = Enumerable.Range(0, 100).Select(_ => { Play("Space 1"); return Get<Transform>("Obstacle").position.x; }).ToList();
        // The checks expect the obstacle, starting at x = -8.5 with a movement of -2, to come
        // within 0.05 of both -10.5 and -8.5 during 100 frames, which are 2 s, one period.
        Assert.True(xs.Min() < -10.45f && xs.Max() > -8.55f);

        typeof(Oscillator).GetField("period", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .SetValue(Get<Oscillator>("Obstacle"), 0f);
        float x = Get<Transform>("Obstacle").position.x;
        Play("- 20");
        Assert.Equal(x, Get<Transform>("Obstacle").position.x);
    }

    [Fact]
    public void DebugKeysLoadTheNextLevelAndTurnCollisionsOffAndOn()
    {
        Load("Level 1");
        Play("C 1");
        FlyToTheFinish();
        Assert.False(Get<ParticleSystem>("Win Particle").isPlaying);
        Play("L 1", "- 150");
        // Level 2 is built by the same Level method as Level 1, so the same flight fits both.
        Assert.Equal("Level 2", SceneManager.GetActiveScene().name);
        Play("C 1", "V 1");
        FlyToTheFinish();
        Assert.True(Get<ParticleSystem>("Win Particle").isPlaying);
    }
}
