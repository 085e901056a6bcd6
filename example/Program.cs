// Does the host's part that Unity and the game's scenes did: builds each scene's objects, fills the
// script's public fields, turns the player's lines into clicks and typing, and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Without an argument the game starts at Intro; the first screen shows that scene after its Awake,
// before its Start, which runs on the next frame.
Game.Start(args.Length > 0 ? args[0] : "Intro");
Console.WriteLine(Game.Screen());
// Stops once a script calls Application.Quit or input ends, when ReadLine gives null.
for (string line; !Application.quit && (line = Console.ReadLine()) != null;)
{
    string error = Game.Play(line.Trim());
    Console.WriteLine((error == "" ? "" : error + "\n") + Game.Screen());
}
Console.WriteLine("The game quit.");

public static class Game
{
    /// <summary>
    /// Menu maps to null, so it loads but builds nothing; a scene name not listed here makes Build
    /// throw.
    /// </summary>
    static readonly Dictionary<string, Type> scripts = new Dictionary<string, Type>
    {
        ["Intro"] = typeof(IntroScript),
        ["insertName"] = typeof(insertNameScript),
        ["ThreeSquares"] = typeof(ThreeSquareScript),
        ["FiveSquares"] = typeof(FiveSquareScript),
        ["Labyrinth"] = typeof(LabyrinthScript),
        ["MultiChoice"] = typeof(MultiChoiceScript),
        ["Options"] = typeof(OptionsMinMaxScript),
        ["Menu"] = null,
    };

    public static string Scene;
    public static MonoBehaviour Script;

    // The object that keeps music and sound across scenes, then the first scene.
    public static void Start(string scene)
    {
        // Build only fills scene scripts, so the SoundManager's three audio sources are added and
        // assigned here.
        var sound = (SoundManager)new GameObject("SoundManager").AddComponent(typeof(SoundManager));
        sound.musicSource = (AudioSource)sound.gameObject.AddComponent(typeof(AudioSource));
        sound.RightAnswerSource = (AudioSource)sound.gameObject.AddComponent(typeof(AudioSource));
        sound.WrongAnswerSource = (AudioSource)sound.gameObject.AddComponent(typeof(AudioSource));
        // Must be set before the first frame, because Frame calls BuildScene whenever a load is
        // pending.
        Engine.BuildScene = Build;
        // Runs the SoundManager's Awake before SoundManager.instance is read below.
        Engine.Awake();
        SoundManager.instance.PlayMusic();
        // LoadScene only records the name; this frame starts the SoundManager and then, at its
        // end, builds and awakes the scene.
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    static void Build(string scene)
    {
        Scene = scene;
        Script = null;
        if (!scripts.TryGetValue(scene, out Type type))
            throw new ArgumentException("no scene " + scene);
        if (type == null)
            return;
        Script = (MonoBehaviour)new GameObject(scene).AddComponent(type);
        // Buttons go 100 apart on x, at 100, 200 and so on, so Screen can tell which button an
        // image sits on.
        int x = 0;
        foreach (FieldInfo field in Fields())
        {
            Type t = field.FieldType;
            if (t == typeof(Sprite))
                field.SetValue(Script, new Sprite { name = field.Name });
            else if (field.Name == "speed")
                field.SetValue(Script, 1000f);
            else if (t != typeof(float))
            {
                var go = new GameObject(field.Name);
                // A GameObject field gets a new object with a CanvasGroup, which Screen reads as
                // interactable or locked.
                Component component = go.AddComponent(t == typeof(GameObject) ? typeof(CanvasGroup) : t);
                if (component is Button)
                {
                    go.AddComponent(typeof(Image));
                    new GameObject(field.Name + "Label", go).AddComponent(typeof(Text));
                    go.transform.position = new Vector3(x += 100, 0, 0);
                }
                field.SetValue(Script, t == typeof(GameObject) ? go : component);
            }
        }
    }

    static IEnumerable<FieldInfo> Fields()
    {
        // Public instance fields declared on the script's own class only; none when there is no
        // script, as in Menu.
        return Script == null ? new FieldInfo[0] : Script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
    }

    // One line of the player's input; returns what went wrong, if anything.
    public static string Play(string line)
    {
        string[] words = line.Split(' ', 2);
        if (words[0] == "load" && words.Length == 2)
        {
            SceneManager.LoadScene(words[1]);
            Engine.Frame();
            return "";
        }
        // Invariant culture, so wait 2.5 reads the same under every locale; Run then plays
        // round(seconds × 60) frames, 150 for 2.5.
        if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Engine.Run(seconds);
            return "";
        }
        string[] typed = line.Split('=', 2);
        // A line Name=text types into that InputField; any other name falls through to the method
        // lookup.
        if (typed.Length == 2 && Fields().FirstOrDefault(f => f.Name == typed[0])?.GetValue(Script) is InputField input)
        {
            input.text = typed[1];
            return "";
        }
        // A click is the name of a public method without parameters declared on the script's
        // class.
        MethodInfo click = Script?.GetType().GetMethod(line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
        if (click == null)
            return "no button for " + line;
        string error = "";
        try
        {
            // DoNotWrapExceptions makes a failing handler report its own exception type, not
            // TargetInvocationException.
            click.Invoke(Script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
        catch (Exception e)
        {
            error = e.GetType().Name + ": " + e.Message;
        }
        // Each click is followed by one second, 60 frames, so Start, Update and short Invoke
        // delays act before the screen prints.
        Engine.Run(1);
        return error;
    }

    public static string Screen()
    {
        var lines = new List<string> { "== " + Scene };
        var buttons = Fields().Select(f => f.GetValue(Script)).OfType<Button>().ToList();
        foreach (FieldInfo field in Fields())
        {
            // Each kind of field prints its own way; an Image on a button's position adds "at" and
            // that button's name; sprites, floats and other values give null and are skipped.
            string shown = field.GetValue(Script) switch
            {
                Text text => text.text,
                InputField input => "[" + input.text + "]",
                GameObject keys => keys.GetComponent<CanvasGroup>().interactable ? "interactable" : "locked",
                Button b => Label(b) + SpriteName(b.image)
                    + (b.interactable ? "" : " locked") + (b.gameObject.activeSelf ? "" : " hidden"),
                Image image => (image.enabled ? "shown" : "hidden") + SpriteName(image)
                    + buttons.Where(b => b.transform.position.Equals(image.transform.position))
                        .Select(b => " at " + b.gameObject.name).FirstOrDefault(),
                _ => null,
            };
            if (shown != null)
                lines.Add(field.Name + ": " + shown);
        }
        SoundManager sound = SoundManager.instance;
        lines.Add($"MusicState={SoundManager.MusicState} SoundState={SoundManager.SoundState}"
            + $" music {(sound.musicSource.isPlaying ? "playing" : "stopped")}{(sound.musicSource.mute ? " muted" : "")}"
            + $", right sounds {sound.RightAnswerSource.plays}, wrong sounds {sound.WrongAnswerSource.plays}");
        return string.Join("\n", lines);
    }

    static string Label(Button button)
    {
        // The first Text on the button or beneath it, the child Build adds; an empty one prints
        // just button.
        string label = button.GetComponentInChildren<Text>().text;
        return label == "" ? "button" : "button \"" + label + "\"";
    }

    static string SpriteName(Image image)
    {
        return image.sprite == null ? "" : " " + image.sprite.name;
    }
}
