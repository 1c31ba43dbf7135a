// The host's part of the game, that Unity's scene files would hold: the build list, and the objects of each
// scene with their scripts and serialized fields. Art is a blank placeholder: no meshes, no sounds.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register() =>
        SceneManager.SetBuildList(("Main Menu", Menu), ("Level Select", Menu), ("Level 1", Level), ("Level 2", Level));

    static void Menu()
    {
        var menu = new GameObject("Level Manager");
        menu.AddComponent<AudioSource>();
        menu.AddComponent<LevelManager>();
    }

    // A side view: x runs right, y up; every pad's top is at y = 0.25.
    static void Level()
    {
        var clip = new AudioClip();
        var rocket = Box("Rocket", 0, 1.25f, 1, 2, "Player");
        rocket.AddComponent<Rigidbody>();
        rocket.AddComponent<AudioSource>();
        rocket.AddComponent<Renderer>();
        var thrust = Add<ParticleSystem>(Obj("Thrust Particle", 0, 0));
        var explosion = Add<ParticleSystem>(Obj("Explosion Particle", 0, 0));
        Add<Rocket>(rocket, "MaxFuel", 100f, "FuelUsed", 50f, "coinScore", Add<Text>(Obj("Coin Score", 0, 0)),
            "ThrustParticle", thrust.gameObject, "ThrusterParticle", thrust,
            "ExplosionParticle", explosion.gameObject, "ExplodeParticle", explosion,
            "WinLevelParticle", Add<ParticleSystem>(Obj("Win Particle", 0, 0)),
            "mainEngine", clip, "Death", clip, "FinishLevel", clip, "CoinCollected", clip, "FuelCollected", clip);
        Box("Launch Pad", 0, 0, 8, 0.5f, "Friendly");

        // Straight above the launch pad.
        Pickup<Coins>("Coin 1", 0, 4.5f, "Coins");
        Pickup<Coins>("Coin 2", 0, 6, "Coins");
        Pickup<Fuels>("Fuel", 0, 7.5f);
        Pickup<HealthPickup>("Health", 0, 9);
        var shuriken = Box("Shuriken", 0, 10.5f, 1, 1, trigger: true);
        shuriken.AddComponent<AudioSource>();
        Add<Shuriken>(shuriken, "Damagepoints", 1f);

        // Left: the button on the pad's edge, and past it a floor that hurts.
        var button = Box("Button", -3.75f, 1.25f, 0.5f, 2);
        button.AddComponent<AudioSource>();
        button.AddComponent<Button>();
        var obstacle = Box("Obstacle", -8.5f, 0, 8, 0.5f, "Dead");
        Add<Obstacles>(obstacle, "damageCaused", 10f);
        Add<Oscillator>(obstacle, "movementVector", new Vector3(-2, 0, 0), "period", 2f);

        // Right: the launch pad button against the wall that the button breaks, a spinner above them, then the
        // finish, which the ball opens when it hits the start.
        Add<LaunchPadButton>(Box("Launch Pad Button", 6, 0, 4, 0.5f),
            "FinishCollider", Obj("Launch Finish", 6, 5), "ActivationText", Add<TextMesh>(Obj("Activation Text", 6, 3)).gameObject);
        Box("Wall", 8.25f, 2, 0.5f, 4.5f, "Break");
        Add<SpinMe>(Box("Spinner", 7.5f, 6, 1, 1, "Dead"),
            "xRotationsPerMinute", 0f, "yRotationsPerMinute", 0f, "zRotationsPerMinute", 30f);
        var ball = Box("Ball", 15, 3, 1, 1);
        ball.AddComponent<Rigidbody>();
        Add<BallButton>(ball, "ForceSpeed", 250f, "Finishingpad", Box("Finish", 10.5f, 0, 4, 0.5f, "finish"));
        Box("Ball Start", 15, 0, 2, 0.5f, "start");

        Add<CameraFollow>(Obj("Main Camera", 0, 1.25f));
        Add<PlayerHealthBar>(Add<Image>(Obj("Health Bar", 0, 0)).gameObject);
        Add<PlayerFuelBar>(Add<Image>(Obj("Fuel Bar", 0, 0)).gameObject);
        var counter = Obj("Coin Counter", 0, 0);
        counter.AddComponent<AudioSource>();
        Add<coinCounter>(counter, "CoinTotalText", Add<Text>(counter));
        var manager = Obj("Game Manager", 0, 0);
        manager.AddComponent<AudioSource>();
        manager.AddComponent<GameManager>();
        Obj("Pause Button", 0, 0);
        Obj("Pause menu", 0, 0);
    }

    static GameObject Obj(string name, float x, float y, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y, 0);
        return obj;
    }

    static GameObject Box(string name, float x, float y, float width, float height, string tag = "Untagged", bool trigger = false)
    {
        var obj = Obj(name, x, y, tag);
        var box = obj.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, 1);
        box.isTrigger = trigger;
        return obj;
    }

    static void Pickup<T>(string name, float x, float y, string tag = "Untagged") where T : Component, new()
    {
        var pickup = Box(name, x, y, 1, 1, tag, true);
        pickup.AddComponent<AudioSource>();
        pickup.AddComponent<Renderer>();
        pickup.AddComponent<T>();
    }

    // Adds a component and sets its serialized fields, given as name, value pairs.
    static T Add<T>(GameObject obj, params object[] fields) where T : Component, new()
    {
        var component = obj.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .SetValue(component, fields[i + 1]);
        return component;
    }
}
