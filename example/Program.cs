// The start: does the engine's part and no more. It builds the two scenes as their inspectors would, runs
// frames of a fixed step, and passes typed button clicks and the other typed commands to the scene's script.
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public const float Step = 0.25f;
    static MonoBehaviour script;

    public static void Main()
    {
        Start();
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Do(line);
            if (Engine.HasQuit)
            {
                Console.WriteLine("quit");
                return;
            }
            Show();
        }
    }

    /// <summary>
    /// Starts a fresh run on scene 0, the menu, and runs its first frame.
    /// </summary>
    public static void Start()
    {
        Engine.Start(Build, Step);
        Engine.Frame();
    }

    /// <summary>
    /// Carries out one typed command, then its frame; a frame that loads a scene is followed by
    /// that scene's first frame.
    /// </summary>
    public static void Do(string line)
    {
        KeyCode? held = null;
        switch (line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            case ["esc"]:
                held = KeyCode.Escape;
                break;
            case ["wait", var seconds]:
                for (float time = 0; time < float.Parse(seconds, CultureInfo.InvariantCulture); time += Step)
                    Frame(null);
                return;
            case ["set", var name, var value] when script.GetType().GetField(name) is FieldInfo field:
                field.SetValue(script, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                break;
            case ["hide", var name] when GameObject.Find(name) is GameObject hidden:
                hidden.SetActive(false);
                break;
            // A button's click event calls the script's public method by name.
            case [var name] when script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) is MethodInfo click:
                click.Invoke(script, null);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        Frame(held);
    }

    static void Frame(KeyCode? held)
    {
        if (Engine.Frame(held))
            Engine.Frame();
    }

    /// <summary>
    /// Prints what a player would see.
    /// </summary>
    static void Show()
    {
        Console.WriteLine("scene " + Application.loadedLevel + ": " + string.Join(" ", Engine.Scene.Where(o => o.activeSelf).Select(o => o.name)));
        foreach (var label in Engine.Scene.Select(o => o.GetComponent<UILabel>()).Where(l => l != null))
            Console.WriteLine(label.gameObject.name + ": \"" + label.text + "\" " + label.color + " size " + label.fontSize);
        var music = script.gameObject.GetComponent<AudioSource>();
        Console.WriteLine("music " + (music.isPlaying ? "playing" : "stopped") + (music.mute ? ", muted" : "") + "; LevelNo " + MenuManager.LevelNo + "; steerInput " + GameMaster.steerInput);
        if (script is GameMaster game)
            Console.WriteLine("TotlalTime " + game.TotlalTime + "; car " + game.Player.transform.position + " " + game.Player.transform.rotation);
    }

    // Builds the scene with this build index: 0 is the menu, 1 the level.
    static void Build(int level)
    {
        if (level == 0)
        {
            foreach (var name in new[] { "Menu", "Setting", "Escape", "LevelS" })
                new GameObject(name);
            for (int i = 1; i <= 12; i++)
                new GameObject("L" + i);
            for (int i = 2; i <= 12; i++)
                new GameObject("Lock" + i);
            var menu = Script<MenuManager>();
            menu.SoundsLabel = Label("SoundsLabel");
            menu.MusicLabel = Label("MusicLabel");
            return;
        }
        foreach (var name in new[] { "GamePlay", "Pause", "GameOver", "LevelComplet", "Setting", "RCCCanvas" })
            new GameObject(name);
        for (int i = 1; i <= 12; i++)
        {
            new GameObject("Target" + i);
            new GameObject("Passengers" + i).tag = "Civilian";
        }
        for (int i = 1; i <= 7; i++)
        {
            var spawn = new GameObject("Spawn" + i).transform;
            spawn.position = new Vector3(10 * i, 0, -5 * i);
            spawn.rotation = new Quaternion(0, MathF.Sin(0.25f * i), 0, MathF.Cos(0.25f * i));
        }
        var car = new GameObject("Car") { tag = "LimoCar" };
        var game = Script<GameMaster>();
        game.Steering = car.AddComponent<RCCCarControllerV2>();
        game.SoundsLabel = Label("SoundsLabel");
        game.MusicLabel = Label("MusicLabel");
        game.dinoLabel = Label("dinoLabel");
        game.TotlalTime = 120;
    }

    // The scene's script, on one object with the music's AudioSource.
    static T Script<T>() where T : MonoBehaviour, new()
    {
        var holder = new GameObject(typeof(T).Name);
        holder.AddComponent<AudioSource>();
        var added = holder.AddComponent<T>();
        script = added;
        return added;
    }

    static UILabel Label(string name)
    {
        var label = new GameObject(name).AddComponent<UILabel>();
        label.fontSize = 24;
        return label;
    }
}
