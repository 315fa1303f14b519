// Stand-in for the Unity engine: what src/Scripts calls, and what the host drives it with.
// Sounds print a line; what would be drawn reads through ToString.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public class SerializeField : Attribute
{
}

public class Object
{
    public string name;

    public static GameObject Instantiate(GameObject original) => Instantiate(original, original.transform.position, original.transform.rotation);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new GameObject(original.name + "(Clone)");
        // Components are shallow copies and child objects are not cloned, unlike Unity's
        // Instantiate, which copies the whole hierarchy.
        copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform.position = position;
        copy.transform.angle = rotation.z;
        Engine.Wake();
        return copy;
    }

    public static void Destroy(GameObject obj, float t = 0) => obj.dieAt = Math.Min(obj.dieAt, Time.time + t);

    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

    public static T[] FindObjectsOfType<T>() => Engine.live.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();

    public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
}

public class GameObject : Object
{
    public List<Component> components = new();
    public bool activeSelf = true, kept;
    public float dieAt = float.MaxValue;

    // A prefab stays out of the scene.
    public GameObject(string name, bool prefab = false)
    {
        this.name = name;
        AddComponent<Transform>();
        if (!prefab)
        {
            Engine.live.Add(this);
        }
    }

    public Transform transform => GetComponent<Transform>();

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public void SetActive(bool value) => activeSelf = value;
}

public class Component : Object
{
    public GameObject gameObject;

    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public override string ToString() => "";
}

public class MonoBehaviour : Component
{
    internal bool awake, started;

    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

    // Messages are the scripts' methods, found by name.
    internal void Send(string message, params object[] args)
    {
        GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }
}

// The Unity player's loop.
public static class Engine
{
    public static List<GameObject> live = new();
    static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new();

    internal static void Run(MonoBehaviour owner, IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            // Only WaitForSeconds yields are handled; Unity also accepts null and other yield
            // instructions.
            routines.Add((owner, routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
        }
    }

    internal static void Wake()
    {
        foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.awake))
        {
            behaviour.awake = true;
            behaviour.Send("Awake");
        }
    }

    public static void Touch(GameObject a, GameObject b)
    {
        foreach (MonoBehaviour m in a.components.Concat(b.components).OfType<MonoBehaviour>().ToList())
        {
            m.Send("OnCollisionEnter2D", new Collision2D { gameObject = m.gameObject == a ? b : a });
        }
    }

    public static void Frame()
    {
        Time.time += 1f / 60;
        foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
        {
            if (!behaviour.started)
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            // FixedUpdate runs once per 1/60 s frame, whereas Unity calls it on its own fixed
            // timestep, 0.02 s by default.
            behaviour.Send("FixedUpdate");
            behaviour.Send("Update");
        }
        foreach (var r in routines.Where(r => r.at <= Time.time).ToList())
        {
            routines.Remove(r);
            // Routines stop only when the owner leaves live; Unity also stops them when the object
            // is deactivated.
            if (live.Contains(r.owner.gameObject))
            {
                Run(r.owner, r.routine);
            }
        }
        Input.fire1 = false;
        int scene = SceneManager.next;
        SceneManager.next = -1;
        live.RemoveAll(g => g.dieAt <= Time.time || scene >= 0 && !g.kept);
        if (scene >= 0)
        {
            SceneManager.active = scene;
            SceneManager.builder(scene);
            Wake();
        }
    }
}

public struct Vector2
{
    public float x, y;

    public Vector2(float x, float y) => (this.x, this.y) = (x, y);

    public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

    public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

    public override string ToString() => $"({x:0.##}, {y:0.##})";
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
}

// The angle about z, in degrees.
public struct Quaternion
{
    /// <summary>
    /// In Unity, z is a component of a unit quaternion, not an angle.
    /// </summary>
    public float z;
}

public struct Color
{
    public float a;

    /// <summary>
    /// r, g and b are dropped; Unity's Color keeps all four channels.
    /// </summary>
    public Color(float r, float g, float b, float a) => this.a = a;
}

public static class Mathf
{
    public const float Rad2Deg = 180 / MathF.PI;

    public static float Atan2(float y, float x) => MathF.Atan2(y, x);

    public static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;
}

public static class Random
{
    static System.Random draws = new();

    public static void InitState(int seed) => draws = new System.Random(seed);

    public static int Range(int minInclusive, int maxExclusive) => draws.Next(minInclusive, maxExclusive);
}

public static class Time
{
    public static float time;
}

public static class Input
{
    public static Vector3 mousePosition;
    public static bool fire1;

    /// <summary>
    /// The button name is ignored: every name reads the one fire1 flag.
    /// </summary>
    public static bool GetButtonDown(string buttonName) => fire1;
}

public class WaitForSeconds
{
    public float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class Transform : Component
{
    /// <summary>
    /// A child's position does not follow its parent as in Unity; only rotation composes.
    /// </summary>
    public Vector3 position;
    public float angle;
    public Transform parent;

    public Quaternion rotation => new Quaternion { z = angle + (parent == null ? 0 : parent.rotation.z) };

    public Vector3 up => new Vector3(-MathF.Sin(rotation.z / Mathf.Rad2Deg), MathF.Cos(rotation.z / Mathf.Rad2Deg), 0);

    public override string ToString() => rotation.z == 0 ? "" : $" rotation {rotation.z:0.#}";
}

public enum ForceMode2D
{
    Impulse
}

// Nothing moves a body; each weighs 1.
public class Rigidbody2D : Component
{
    public Vector2 velocity;

    public Vector2 position => transform.position;

    public float rotation
    {
        set => transform.angle = value;
    }

    public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x, velocity.y + force.y);

    public override string ToString() => " velocity " + velocity;
}

public class Collision2D
{
    public GameObject gameObject;
}

public class Camera : Component
{
    public static Camera main => FindObjectOfType<Camera>();

    /// <summary>
    /// Pixels map one to one onto world units offset by the camera, with none of Unity's
    /// projection.
    /// </summary>
    public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x + transform.position.x, p.y + transform.position.y, p.z);
}

public class Material
{
    public Vector2 offset;

    public void SetTextureOffset(string name, Vector2 value) => offset = value;
}

public class Renderer : Component
{
    public Material sharedMaterial = new();

    public override string ToString() => " texture offset " + sharedMaterial.offset;
}

public class SpriteRenderer : Renderer
{
    public Sprite sprite;
    public Color color = new Color(1, 1, 1, 1);

    public override string ToString() => $" sprite {sprite.name} alpha {color.a:0.##}";
}

public class Sprite : Object
{
}

public class AudioClip : Object
{
}

public class AudioSource : MonoBehaviour
{
    public AudioClip clip;
    public bool loop, playOnAwake;
    public string state = "stop";

    void Start()
    {
        if (playOnAwake)
        {
            Play();
        }
    }

    void Say(string verb)
    {
        state = verb;
        Console.WriteLine($"sound: {verb} {clip.name}{(loop ? " (loop)" : "")}");
    }

    public void Play() => Say("play");

    public void Pause() => Say("pause");

    public void UnPause() => Say("resume");

    public void Stop() => Say("stop");

    public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) => Console.WriteLine("sound: one-shot " + clip.name);

    public override string ToString() => $" {clip?.name} {state}";
}
