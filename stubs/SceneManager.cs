// Stand-in for the Unity engine, which can't be had here: the build list of scenes that the host fills, and the
// player loop that calls the scripts, frame by frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        internal readonly List<GameObject> objects = new();
        public int buildIndex { get; }
        public string name { get; }
        internal Scene(int buildIndex, string name) { this.buildIndex = buildIndex; this.name = name; }
        public GameObject[] GetRootGameObjects() => objects.ToArray();
    }

    public static class SceneManager
    {
        static (string name, Action build)[] buildList = [];
        static Scene active = new Scene(-1, "");
        static int pending = -1;
        internal static List<GameObject> objects => active.objects;

        // The host's part: each scene's name and the code that creates its objects, in build order.
        public static void SetBuildList(params (string name, Action build)[] scenes) => buildList = scenes;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, sceneBuildIndex);
        public static void LoadScene(string sceneName) => Load(Array.FindIndex(buildList, s => s.name == sceneName), sceneName);

        static void Load(int index, object asked)
        {
            if (index >= 0 && index < buildList.Length)
                pending = index;
            else
                Debug.LogError($"Scene '{asked}' couldn't be loaded because it is not in the build list.");
        }

        // A load takes effect at the end of the frame and replaces every object.
        internal static void LoadPending()
        {
            if (pending < 0)
                return;
            objects.ToList().ForEach(PlayerLoop.Remove);
            active = new Scene(pending, buildList[pending].name);
            pending = -1;
            buildList[active.buildIndex].build();
        }
    }
}

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new();
        internal static readonly List<(Object obj, float time)> destroys = new();

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
                Frame();
        }

        static void Frame()
        {
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            var scripts = Object.FindObjectsOfType<MonoBehaviour>();
            if (Time.deltaTime > 0)
                Physics.Step();
            foreach (var s in scripts)
                Send(s, "Update");
            foreach (var (target, method, _) in Due(invokes, i => i.time))
                Send(target, method);
            foreach (var s in scripts)
                Send(s, "LateUpdate");
            foreach (var (obj, _) in Due(destroys, d => d.time))
                Remove(obj);
            Input.EndFrame();
            SceneManager.LoadPending();
            // Scripts new this frame, or in a scene just loaded, wake before the next frame.
            var fresh = Object.FindObjectsOfType<MonoBehaviour>().Where(s => !s.started).ToList();
            fresh.ForEach(s => s.started = true);
            fresh.ForEach(s => Send(s, "Awake"));
            fresh.ForEach(s => Send(s, "Start"));
        }

        static List<T> Due<T>(List<T> list, Func<T, float> time)
        {
            var due = list.Where(x => time(x) <= Time.time).ToList();
            list.RemoveAll(due.Contains);
            return due;
        }

        internal static void Remove(Object obj)
        {
            if (obj is GameObject g)
            {
                SceneManager.objects.Remove(g);
                g.components.ForEach(c => c.destroyed = true);
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
            if (obj is not null)
                obj.destroyed = true;
        }

        internal static MethodInfo Method(object script, string name) =>
            script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

        // Calls a script's own message by name, as the engine does; a script's error is logged and play goes on.
        internal static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var method = Method(script, message);
            if (method == null || !script || !script.gameObject.activeSelf)
                return;
            try { method.Invoke(script, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }
}
