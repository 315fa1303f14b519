// The Unity player's part: builds the four scenes from src/Scripts, runs frames, reads commands.
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Console;

public static class Host
{
    /// <summary>
    /// An optional first argument seeds Random so a run's draws repeat; every line of standard
    /// input then goes to Command until input ends.
    /// </summary>
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            Random.InitState(int.Parse(args[0]));
        }
        Start();
        for (string line; (line = ReadLine()) != null;)
        {
            Command(line);
        }
    }

    /// <summary>
    /// LoadScene only queues scene 0; Frame applies it at its end by calling Build and waking the
    /// new behaviours, whose Start runs on the next frame.
    /// </summary>
    public static void Start()
    {
        SceneManager.builder = Build;
        SceneManager.LoadScene(0);
        Engine.Frame();
    }

    public static void Command(string line)
    {
        // Splitting on single spaces turns a doubled space into an empty word; a missing argument
        // throws IndexOutOfRangeException, and an empty line falls to the help text.
        string[] words = line.Split(' ');
        switch (words[0])
        {
            case "wait":
                // Seconds become 60-per-second frames, rounded: wait 0.1 gives (int)(6 + 0.5) = 6
                // frames, wait 4.9 gives 294, and zero or a negative runs none.
                for (int frames = (int)(float.Parse(words[1]) * 60 + 0.5f); frames > 0; frames--)
                {
                    Engine.Frame();
                }
                break;
            case "mouse":
                // Only the stored pointer changes; no frame runs, so scripts see it from the next
                // command that runs one.
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
                break;
            case "fire":
                // Frame clears the flag at its end, so the press lasts exactly this one frame.
                Input.fire1 = true;
                Engine.Frame();
                break;
            case "hit":
                // The newest live Bullet is the shot taken; the target is the earliest-added live
                // object whose name starts with the word, so hit Alarm finds Alarm before a later
                // AlarmButton(Clone).
                GameObject bullet = Engine.live.LastOrDefault(g => g.GetComponent<Bullet>() != null);
                GameObject target = Engine.live.Find(g => g.name.StartsWith(words[1]));
                if (bullet == null || target == null)
                {
                    WriteLine("no bullet in flight, or no " + words[1]);
                    break;
                }
                // Both objects' scripts get OnCollisionEnter2D, then one frame applies what they
                // destroyed or loaded.
                Engine.Touch(bullet, target);
                Engine.Frame();
                break;
            case "click":
                // FindObjectOfType skips hidden objects; with no active Level this throws
                // NullReferenceException.
                Object.FindObjectOfType<Level>().SceneLoader(int.Parse(words[1]));
                Engine.Frame();
                break;
            case "show":
                WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
                foreach (GameObject g in Engine.live)
                {
                    // Each component's ToString is appended in order; most return an empty string,
                    // so only components with something to report show.
                    WriteLine(g.name + (g.activeSelf ? "" : " (hidden)") + string.Concat(g.components));
                }
                break;
            default:
                WriteLine("commands: wait S | mouse X Y | fire | hit NAME | click N | show");
                break;
        }
    }

    // Sets fields as Unity's scene loading does, private [SerializeField] ones too.
    static T Wire<T>(T component, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
        {
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        }
        return component;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// With prefab true the body stays out of live and enters the scene only through Instantiate
    /// copies.
    /// </summary>
    static GameObject Body(string name, bool prefab) => new GameObject(name, prefab).AddComponent<Rigidbody2D>().gameObject;

    static void Build(int scene)
    {
        Camera camera = new GameObject("Camera").AddComponent<Camera>();
        Level level = new GameObject("Buttons").AddComponent<Level>();
        // Scenes 0 and 1 get the scrolling background; any scene but 1 gets music and a fade and
        // returns, so only scene 1 builds the game.
        if (scene < 2)
        {
            new GameObject("Background").AddComponent<Renderer>().gameObject.AddComponent<scroll>().scrollSpeed = 0.1f;
        }
        if (scene != 1)
        {
            AudioSource theme = new GameObject("Music").AddComponent<Music>().gameObject.AddComponent<AudioSource>();
            theme.clip = Clip("Menu theme");
            theme.playOnAwake = true;
            GameObject fade = new GameObject("Fade");
            Wire(fade.AddComponent<Fade>(), "fundo", fade.AddComponent<Image>());
            return;
        }

        GameObject hand = Body("Hand", false);
        Wire(hand.AddComponent<Hand>(), "rb", hand.GetComponent<Rigidbody2D>(), "cam", camera);
        // FirePoint is the Hand's child at -90 degrees and its rotation adds the Hand's: with the
        // Hand at 45 a shot leaves at -45.
        Transform firePoint = new GameObject("FirePoint").transform;
        firePoint.parent = hand.transform;
        firePoint.angle = -90;
        // Bullet, AlarmButton, AmongUs and Vortex are built as prefabs, out of live, so only their
        // copies appear.
        GameObject bullet = Body("Bullet", true);
        bullet.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Bullet" };
        Wire(bullet.AddComponent<Bullet>(), "clip", new[] { Clip("Shot 1"), Clip("Shot 2") });
        Wire(hand.AddComponent<Shooting>(), "firePoint", firePoint, "bulletPrefab", bullet);

        GameObject box = new GameObject("Boombox");
        boomBox boombox = Wire(box.AddComponent<boomBox>(), "source", box.AddComponent<AudioSource>(),
            "clips", new[] { Clip("Track 1"), Clip("Track 2"), Clip("Track 3"), Clip("Track 4"), Clip("Secret track") });

        GameObject button = new GameObject("AlarmButton", true);
        button.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Button" };
        Wire(button.AddComponent<Botao>(), "botãoapertado", new Sprite { name = "Pressed button" });
        GameObject alarm = new GameObject("Alarm");
        Wire(alarm.AddComponent<alarmactivator>(), "boombox", boombox, "Alarme", button, "clip", Clip("Alarm"),
            "textoAlarme", alarm.AddComponent<TextMeshProUGUI>(), "myAudioSource", alarm.AddComponent<AudioSource>(),
            "alarmTime", 15f, "Screen", new GameObject("Screen"), "level", level);
        GameObject timer = new GameObject("Timer");
        Wire(timer.AddComponent<TimeManagement>(), "time", 20, "textoTempo", timer.AddComponent<TextMeshProUGUI>(),
            "fundo", timer.AddComponent<Image>(), "level", level);

        Wire(new GameObject("Spawner").AddComponent<AmongusSpawner>(), "amongus", Body("AmongUs", true),
            "vortex", Body("Vortex", true), "amongusMusic", Clip("Among Us"));
        new GameObject("Shredder").AddComponent<Shredder>();
    }
}
