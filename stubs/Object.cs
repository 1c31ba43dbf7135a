// Stand-in for the Unity engine, which can't be had here: objects, components and scripts, as far as src/ uses them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using Q = System.Numerics.Quaternion;
using V = System.Numerics.Vector3;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;
        public override string ToString() => $"{name} ({GetType().FullName})";

        public static void Destroy(Object obj, float t = 0f) => PlayerLoop.destroys.Add((obj, Time.time + t));
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.Active().SelectMany(g => g.components).OfType<T>().ToArray();
        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        /// <summary>
        /// Unlike Unity, which calls a new script's Awake during AddComponent, this stub only adds
        /// it to the list; its Awake and Start come at the end of the frame from the player loop.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { name = name, gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public static GameObject Find(string name) => Active().FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Active().FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Active().Where(g => g.tag == tag).ToArray();
        internal static List<GameObject> Active() => SceneManager.objects.Where(g => g.activeSelf).ToList();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        // The stand-in has no hierarchy: an object is its own only child.
        public T GetComponentInChildren<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time)
        {
            if (PlayerLoop.Method(this, methodName) == null)
                Debug.LogError($"Trying to Invoke method: {GetType().Name}.{methodName} couldn't be called.");
            else
                PlayerLoop.invokes.Add((this, methodName, Time.time + time));
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A field here, so one axis can be set in place; in Unity position is a property that
        /// returns a copy.
        /// </summary>
        public Vector3 position;
        Q rotation = Q.Identity;

        public Vector3 right => TransformDirection(new Vector3(1, 0, 0));
        public Vector3 up => TransformDirection(Vector3.up);
        public Vector3 forward => TransformDirection(Vector3.forward);

        internal Vector3 TransformDirection(Vector3 v) => Turn(rotation, v);

        // Euler angles in degrees, turned in the object's own frame: z first, then x, then y.
        public void Rotate(Vector3 eulers) =>
            rotation *= Turn(new Vector3(0, 1, 0), eulers.y) * Turn(new Vector3(1, 0, 0), eulers.x) * Turn(Vector3.forward, eulers.z);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Turn(axis, angle);
            position = point + Turn(turn, position - point);
            rotation = turn * rotation;
        }

        static Q Turn(Vector3 axis, float degrees) =>
            Q.CreateFromAxisAngle(V.Normalize(new V(axis.x, axis.y, axis.z)), degrees * Mathf.PI / 180f);
        static Vector3 Turn(Q q, Vector3 v)
        {
            var r = V.Transform(new V(v.x, v.y, v.z), q);
            return new Vector3(r.X, r.Y, r.Z);
        }
    }
}
