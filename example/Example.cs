// Does the engine's part: builds the game's scenes from the scripts of src/, runs frames, and plays
// the game from typed commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.FormattableString;

/// <summary>
/// Holds the level's objects in static fields for Run and Screen. Build sets them again on each
/// level load. After the menu loads, they still point at destroyed objects, which compare equal to
/// null.
/// </summary>
public static class Example
{
    static Text score, endScore, highScore;
    static GameObject panel, pausePanel, bird, background, faller;
    static AudioSource music;

    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;) Console.WriteLine(Run(line));
    }

    public static void Start()
    {
        // Build index 0 is MainMenu and index i is GameplayLevel i, from 1 to 10. build has to be
        // set before LoadScene, which calls it.
        SceneManager.scenes = Enumerable.Range(1, 10).Select(i => "GameplayLevel" + i).Prepend("MainMenu").ToArray();
        SceneManager.build = Build;
        SceneManager.LoadScene(0);
    }

    static void Build(string scene)
    {
        Add<Score>("Score");
        if (scene == "MainMenu")
        {
            Add<ControlGame>("Buttons");
            return;
        }
        Add<Camera>("Main Camera");
        background = Add<SpriteRenderer>("Background").gameObject;
        background.AddComponent<NewBehaviourScript>();
        music = Add<AudioSource>("Music");
        (score = Add<Text>("ScoreText")).text = "0";
        panel = (endScore = Add<Text>("Panel")).gameObject;
        highScore = Add<Text>("HighScoreText");
        pausePanel = new GameObject("PausePanel");
        // Names must match the declared fields exactly, case included. An unknown name makes
        // GetField return null, and SetValue then throws.
        Set(Add<ControlGameplay>("Canvas"), "scoreText", score, "endScoreText", endScore, "HighScoreText", highScore,
            "Panel", panel, "pausePanel", pausePanel, "au", music);
        panel.SetActive(false);
        pausePanel.SetActive(false);
        // An asset stays outside the scene, so the template itself is never updated or counted;
        // only its "Pipe(Clone)" copies are.
        var pipe = new GameObject("Pipe", asset: true);
        // This assignment changes the struct in place because position is a field, not a property.
        pipe.transform.position.x = 10;
        pipe.AddComponent<Move>().speed = 2;
        Set(Add<Spam>("OngCong"), "Ong", pipe);
        bird = Add<Rigidbody2D>("Bird").gameObject;
        Set(bird.AddComponent<Fly>(), "au", bird.AddComponent<AudioSource>(), "BGM", music,
            "fly", Clip("fly"), "ping", Clip("ping"), "dead", Clip("dead"));
        faller = Add<AutoMove>("Faller").gameObject;
    }

    static T Add<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();
    static AudioClip Clip(string name) => new() { name = name };

    // What the bird or a pipe touches: an object with that tag.
    static Collider2D Contact(string tag) => new GameObject(tag, asset: true) { tag = tag }.AddComponent<Collider2D>();

    // Sets serialized fields, given as name and value pairs, as a scene file would.
    static void Set(object behaviour, params object[] fields)
    {
        // Pairs are read as name, then value. An odd count makes fields[i + 1] throw.
        for (var i = 0; i < fields.Length; i += 2)
            behaviour.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(behaviour, fields[i + 1]);
    }

    static Transform[] Pipes() => GameObject.FindObjectsOfType<Transform>().Where(t => t.gameObject.name == "Pipe(Clone)").ToArray();

    // Carries out one command and tells what the screen shows then.
    public static string Run(string line)
    {
        // Splits into at most two parts: "click Play3" gives "click" and "Play3". With no space,
        // the argument is empty.
        var words = line.Split(' ', 2);
        var argument = words.Length > 1 ? words[1] : "";
        // A click goes to the whole object of the first active behaviour that declares a public
        // parameterless method with that name. A key adds itself for one frame. pass and edge take
        // no argument, hit takes only Cot or Dat, and anything else is unknown.
        var done = (words[0], argument) switch
        {
            ("click", _) => Send(GameObject.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().GetMethod(argument,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null)?.gameObject, argument, null),
            ("key", _) => Enum.TryParse(argument, out KeyCode key) && Input.down.Add(key) && Wait(0.02),
            ("wait", _) => double.TryParse(argument, out var seconds) && Wait(seconds),
            ("pass", "") => Send(bird, "OnTriggerEnter2D", Contact("OngCong")),
            ("hit", "Cot" or "Dat") => Send(bird, "OnCollisionEnter2D", new Collision2D { gameObject = Contact(argument).gameObject }),
            ("edge", "") => Send(Pipes().FirstOrDefault()?.gameObject, "OnTriggerEnter2D", Contact("TuHuy")),
            _ => false
        };
        return done ? Screen() : "unknown command: " + line;
    }

    static bool Wait(double seconds)
    {
        // Runs one frame per 0.02 s, with a small tolerance so rounding adds no extra frame: 0.02
        // runs one frame, 1.1 runs 55, and 0 runs none.
        for (var n = 0; n * 0.02 < seconds - 1e-6; n++) SceneManager.Frame(0.02f);
        return true;
    }

    static bool Send(GameObject target, string message, object value)
    {
        // A missing target, such as the bird while in the menu or a pipe when none exists, makes
        // the command unknown.
        if (target == null) return false;
        target.SendMessage(message, value);
        return true;
    }

    static string Screen()
    {
        var scene = SceneManager.GetActiveScene().name;
        // In the menu the bird is unset or destroyed, so only the scene name is shown.
        if (bird == null) return scene;
        // Invariant keeps the decimal point the same in every culture, and 0.## drops trailing
        // zeros, so 2.50 shows as 2.5.
        var pipes = Pipes().Select(p => Invariant($" ({p.position.x:0.##}, {p.position.y:0.##})")).ToArray();
        var scale = background.transform.localScale;
        return Invariant($"{scene} | score {score.text} | panel {(panel.activeSelf ? $"score {endScore.text} high {highScore.text}" : "hidden")} | pause {(pausePanel.activeSelf ? "shown" : "hidden")} | time scale {Time.timeScale} | bird speed {bird.GetComponent<Rigidbody2D>().velocity.y} clip {bird.GetComponent<AudioSource>().lastOneShot?.name ?? "none"} music {(music.isPlaying ? "on" : "off")} | pipes {pipes.Length}{string.Concat(pipes)} | background {scale.x:0.##} x {scale.y:0.##} | falling y {faller.transform.position.y:0.##}");
    }
}
