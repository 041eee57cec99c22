// The engine's part, for trying the game: builds the scenes the scripts load by name, then plays
// one frame for each line typed on standard input and prints what a player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public static class Example
{
    private static readonly string[] names = { "Alice", "Bob", "Carol", "Boss" };

    public static void Main()
    {
        Start();
        Console.WriteLine(Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Play(line);
            Console.WriteLine(Status());
        }
    }

    /// <summary>
    /// Loads Office Scene and plays the frames that build it and start its scripts.
    /// </summary>
    public static void Start()
    {
        // Loser and Winner both map to Ending, so they build the same objects and differ only in
        // Engine.scene.
        Engine.scenes["Office Scene"] = Office;
        Engine.scenes["Loser"] = Ending;
        Engine.scenes["Winner"] = Ending;
        Engine.scenes["MainMenu"] = Menu;
        // LoadScene only records the name. The first Frame has nothing to run, and at its end it
        // clears the objects and calls Office. The second Frame runs Start and then Update on what
        // Office built.
        SceneManager.LoadScene("Office Scene");
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>
    /// One line: key names held, hit:NAME, enter:NAME, ClickReplay or ClickMainMenu, and a number
    /// of frames to play it.
    /// </summary>
    public static void Play(string line)
    {
        // A word that is exactly a KeyCode name, such as W or LeftControl, is held for every frame
        // of the line. Numbers never count as keys, because Enum.IsDefined takes a string only as
        // a name.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        KeyCode[] keys = words.Where(w => Enum.IsDefined(typeof(KeyCode), w)).Select(Enum.Parse<KeyCode>).ToArray();
        // The first positive whole number sets the frame count, else 1. "W 30" holds W for 30
        // frames, while "0" or "hit:Desk" alone plays one frame.
        int frames = words.Select(w => int.TryParse(w, out int n) ? n : 0).FirstOrDefault(n => n > 0, 1);
        // Every word goes to Event before any frame plays, so hits, trigger entries and clicks
        // land once, ahead of the line's first frame. Key words and numbers reach Event too but
        // match none of its cases.
        foreach (string word in words)
        {
            Event(word);
        }
        // Input keeps the last frame's keys. A key held in two lines in a row therefore reads as
        // pressed (GetKeyDown) only in the first frame of the first line.
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame(keys);
        }
    }

    private static void Event(string word)
    {
        string[] parts = word.Split(':');
        // Find returns only active objects in Engine.objects, so this is the flying clone, never
        // the prefab that SneezeBall keeps out of the list.
        GameObject ball = GameObject.Find("SneezeBall(Clone)");
        GameObject other = parts.Length == 2 ? GameObject.Find(parts[1]) : null;
        Collider collider = other?.GetComponent<Collider>();
        // An event needs a flying ball, a word with exactly one colon, and an active target with
        // an enabled Collider. Without all three, it is dropped without output.
        if (ball != null && collider != null && collider.enabled)
        {
            if (parts[0] == "hit")
            {
                // Both sides get OnCollisionEnter, each with a Collision naming the other.
                // SendMessage reaches every MonoBehaviour on each object.
                ball.SendMessage("OnCollisionEnter", new Collision(other));
                other.SendMessage("OnCollisionEnter", new Collision(ball));
            }
            if (parts[0] == "enter")
            {
                // A trigger goes to the ball only and carries the target's Collider.
                ball.SendMessage("OnTriggerEnter", collider);
            }
        }
        // Buttons exists only in the scenes Ending builds, so clicks in any other scene do
        // nothing.
        EndingScript buttons = GameObject.Find("Buttons")?.GetComponent<EndingScript>();
        if (buttons != null && word == "ClickReplay")
        {
            buttons.ClickReplay();
        }
        if (buttons != null && word == "ClickMainMenu")
        {
            buttons.ClickMainMenu();
        }
    }

    /// <summary>
    /// The menu line shows two yaws, and any scene other than Office Scene shows only its name and
    /// cursor lock. The office line lists day, sneeze label, view, cursor and points, then the ball
    /// and crosshair while their clones exist.
    /// </summary>
    public static string Status()
    {
        if (Engine.scene == "MainMenu")
        {
            return "MainMenu | pivot yaw " + Yaw("CameraPivot") + " | camera yaw " + Yaw("MenuCamera");
        }
        if (Engine.scene != "Office Scene")
        {
            return Engine.scene + " | cursor " + Cursor.lockState;
        }
        // Picks the first person whose camera object is active. Find skips inactive objects, so
        // view reads none when every camera is off.
        string view = names.FirstOrDefault(n => GameObject.Find(n + "Camera") != null);
        string status = string.Format("Office Scene | {0} | sneezes {1} | view {2} | cursor {3} | points {4}",
            Label("DayLabel"), Label("SneezeLabel"), view == null ? "none" : view + " " + GameObject.Find(view + "Camera").transform.eulerAngles, Cursor.lockState, Fncs.POINTS);
        GameObject ball = GameObject.Find("SneezeBall(Clone)");
        if (ball != null)
        {
            status += " | ball " + ball.transform.position + " velocity " + ball.GetComponent<Rigidbody>().velocity + " yaw " + Yaw(ball.name);
        }
        GameObject crosshair = GameObject.Find("Crosshair(Clone)");
        return crosshair == null ? status : status + " | crosshair " + crosshair.transform.position;
    }

    private static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;

    /// <summary>
    /// Yaw is read from the world rotation, so a parent's turn counts, and it is printed with one
    /// decimal.
    /// </summary>
    private static string Yaw(string name) => GameObject.Find(name).transform.eulerAngles.y.ToString("F1");

    /// <summary>
    /// The length decides how long AudioSource.isPlaying stays true after Play: 0.5 seconds is 25
    /// frames of 0.02 seconds.
    /// </summary>
    private static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

    private static void Office()
    {
        // One object holds MainScript, DayCount and SneezeCount. The labels they write sit on
        // separate objects so that Status can Find them by name.
        GameObject main = new GameObject("Main");
        MainScript script = main.AddComponent<MainScript>();
        script.dayCount = main.AddComponent<DayCount>();
        script.sneezeCount = main.AddComponent<SneezeCount>();
        script.dayCount.lblDay = new GameObject("DayLabel").AddComponent<Text>();
        script.sneezeCount.lblSneezeCount = new GameObject("SneezeLabel").AddComponent<Text>();
        MusicChangeScript ambient = Switch("Ambient", "OfficeBackground", "Whoosh");
        MusicChangeScript music = Switch("Music", "Spooky", "Epic");
        GameObject crosshair = new GameObject("Crosshair");
        // Built before the people so that every ContagiousPerson gets the same prefab, which stays
        // outside the running scene.
        GameObject sneezeBall = SneezeBall();
        // The people array follows names: Alice, Bob, Carol and Boss stand at z 0, 10, 20 and 30,
        // with Index 1, 5, 10 and 20.
        script.people = new Person[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            GameObject person = new GameObject(names[i]);
            person.transform.position = new Vector3(0, 0, 10 * i);
            person.AddComponent<Collider>();
            person.AddComponent<AudioSource>();
            script.people[i] = person.AddComponent<Person>();
            script.people[i].Index = new[] { 1, 5, 10, 20 }[i];
            GameObject camera = new GameObject(names[i] + "Camera");
            camera.transform.parent = person.transform;
            camera.transform.localPosition = new Vector3(0, 1.6f, 0);
            // Each camera sits 1.6 above its person, pitched 10 degrees about x, which Status
            // prints as (10.0, 0.0, 0.0).
            camera.transform.localRotation = Quaternion.Euler(10, 0, 0);
            // Only Alice starts with an active camera, an enabled ContagiousPerson and an enabled
            // controller. The engine calls Start only on enabled behaviours, so the others' Start
            // waits until they are enabled.
            camera.SetActive(i == 0);
            ContagiousPerson contagious = person.AddComponent<ContagiousPerson>();
            contagious.enabled = i == 0;
            // All four share one MainScript, one sneeze counter, the two music switches, the
            // crosshair and the ball prefab.
            contagious.main = script;
            contagious.sneezecount = script.sneezeCount;
            contagious.ambientswitch = ambient;
            contagious.musicswitch = music;
            contagious.sneezeSound = Clip("Sneeze", 0.5f);
            contagious.crosshair = crosshair;
            contagious.sneezeBall = sneezeBall;
            contagious.fpc_camera = camera.AddComponent<Camera>();
            contagious.fpc = person.AddComponent<FirstPersonController>();
            contagious.fpc.enabled = i == 0;
        }
        // BobHead is a child of Bob, 1.7 above him: a separate hit target with its own collider
        // and childCollision.
        GameObject head = new GameObject("BobHead");
        head.transform.parent = script.people[1].transform;
        head.transform.localPosition = new Vector3(0, 1.7f, 0);
        head.AddComponent<Collider>();
        head.AddComponent<childCollision>();
        GameObject desk = new GameObject("Desk");
        desk.transform.position = new Vector3(1, 0, 20);
        desk.AddComponent<Collider>();
        // Desk stands at (1, 0, 20), beside Carol, and names her as its personToInfect.
        desk.AddComponent<PotentialInfectedItem>().personToInfect = script.people[2];
        // Fan and Vent carry tags named in TAG. Wall is a bare collider, a hit target with no
        // script on it.
        new GameObject("Fan") { tag = "fan" }.AddComponent<Collider>();
        new GameObject("Vent") { tag = "vent" }.AddComponent<Collider>();
        new GameObject("Wall").AddComponent<Collider>();
    }

    private static MusicChangeScript Switch(string name, params string[] clips)
    {
        // Names and clips are built from the same list, so index i matches in both arrays. Every
        // clip lasts 60 seconds.
        GameObject audio = new GameObject(name);
        audio.AddComponent<AudioSource>();
        MusicChangeScript script = audio.AddComponent<MusicChangeScript>();
        script.names = clips;
        script.clips = clips.Select(clip => Clip(clip, 60)).ToArray();
        return script;
    }

    /// <summary>
    /// The prefab, kept out of the running scene until ContagiousPerson instantiates it.
    /// </summary>
    private static GameObject SneezeBall()
    {
        // Counts the objects first, so everything made below, the ball and its SplatEffect child
        // included, can be taken out of Engine.objects again. Outside that list they get no Start,
        // Update or motion, and Find misses them. Instantiate's copies do join the scene, since
        // each new GameObject adds itself.
        int count = Engine.objects.Count;
        GameObject ball = new GameObject("SneezeBall") { tag = "sneeze_ball" };
        sneeze_ball script = ball.AddComponent<sneeze_ball>();
        script.sneezeRenderer = ball.AddComponent<Renderer>();
        script.splats = new[] { Clip("Splat1", 0.2f), Clip("Splat2", 0.3f) };
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<AudioSource>();
        ball.AddComponent<Collider>();
        script.splatEffect = new GameObject("SplatEffect");
        script.splatEffect.transform.parent = ball.transform;
        script.splatEffect.AddComponent<SplatEffect>();
        // The effect starts inactive, and a clone keeps that state through Copy.
        script.splatEffect.SetActive(false);
        Engine.objects.RemoveRange(count, Engine.objects.Count - count);
        return ball;
    }

    private static void Ending()
    {
        // Each ending scene gets the 0.3-second click sound and the Buttons object that Event
        // looks for.
        new GameObject("ButtonClickingSound").AddComponent<AudioSource>().clip = Clip("Click", 0.3f);
        new GameObject("Buttons").AddComponent<EndingScript>();
    }

    private static void Menu()
    {
        // The menu camera's follow script gets the pivot as its target, with Camsmooth 5.
        GameObject pivot = new GameObject("CameraPivot");
        pivot.AddComponent<CameraSmooth>();
        GameObject camera = new GameObject("MenuCamera");
        camera.AddComponent<Camera>();
        cameracentrescript follow = camera.AddComponent<cameracentrescript>();
        follow.CameraTarget = pivot;
        follow.Camsmooth = 5;
    }
}
