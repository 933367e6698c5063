/*
 * Turns typed lines into game actions. The constructor points Engine's output at the given writer,
 * registers the scenes and resets the engine; Start then loads a scene by name, and Play passes
 * each input line to Do. Do echoes the line and acts on its first word. After tap, key, move and
 * face it advances one frame. wait hands its seconds to Engine.Run, drag runs eight frames of its
 * own, and screen and prefs only print. An action that throws is reported, and no frame follows
 * it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Unity player's part: loads the scenes, runs frames at 30 a second and turns a player's
/// typed actions into calls. Each action takes one frame.
/// </summary>
public class Player
{
    readonly TextWriter output;

    public Player(TextWriter output)
    {
        this.output = output;
        // Engine writes to the same writer, so its messages and the echoed actions appear in one
        // stream, in order.
        Engine.output = output;
        Scenes.Register();
        Engine.Reset();
    }

    /// <summary>
    /// "Splash" is one of the names that Scenes.Register gives Engine in the constructor.
    /// </summary>
    public void Start(string scene = "Splash") => Engine.LoadScene(scene);

    public bool Quit => Engine.quitRequested;

    /// <summary>Plays each line until the input ends or the game quits.</summary>
    public void Play(TextReader input)
    {
        string line;
        while (!Quit && (line = input.ReadLine()) != null) Do(line);
    }

    public void Do(string line)
    {
        // Only spaces separate words, and empty entries are dropped, so "tap  A  B" gives three
        // words.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # are skipped without an echo or a frame.
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        output.WriteLine("> " + line.Trim());
        try
        {
            // Actions that end with break fall through to the single Engine.Frame below. Those
            // that return do not. A missing word raises IndexOutOfRangeException, which is caught
            // and printed.
            switch (w[0])
            {
                // The invariant culture makes "0.5" parse the same on any machine locale.
                case "wait": Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture)); return;
                case "tap": Tap(w[1], w[2], w.Length > 3 ? w[3] : null); break;
                case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(w[1])); break;
                case "move": Find(w[1]).transform.position = Find(w[2]).transform.position; break;
                case "face": Find(w[1]).transform.LookAt(Find(w[2]).transform); break;
                // Fewer than four numbers makes Drag fail on its first line, before any touch is
                // added.
                case "drag": Drag(w.Skip(1).Take(4).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray()); return;
                case "screen": ShowScreen(); return;
                case "prefs": foreach (var p in PlayerPrefs.All) output.WriteLine("  " + p.Key + " = " + p.Value); return;
                default: output.WriteLine("Unknown action: " + w[0]); return;
            }
        }
        catch (Exception e)
        {
            output.WriteLine("Could not do that: " + e.Message);
            return;
        }
        // Reached only by tap, key, move and face, and only when they did not throw.
        Engine.Frame();
    }

    /// <summary>An object of the loaded scene by name, an active one first.</summary>
    public static GameObject Find(string name) =>
        Engine.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault()
        ?? throw new ArgumentException("no object named " + name);

    /// <summary>Presses the button wired to METHOD of the scene's TYPE component.</summary>
    void Tap(string type, string method, string arg)
    {
        if (type == nameof(IApPurchaseHandler) && method == nameof(IApPurchaseHandler.onSuccess))
            throw new ArgumentException("only a billing service calls onSuccess, and there is none here");
        // Takes the first object that has a component of that type name, checking active objects
        // first.
        Component target = Engine.Objects.OrderBy(o => o.activeInHierarchy ? 0 : 1)
            .Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null)
            ?? throw new ArgumentException("no " + type + " in the scene");
        // Matches by name and by parameter count only: none without an argument, one with it.
        // Among overloads of that count, the first listed wins.
        MethodInfo m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1))
            ?? throw new ArgumentException(type + " has no button method " + method);
        // The text is converted to the parameter's type, so "3" becomes the int 3. Bad text
        // throws, and Do reports it.
        object[] args = arg == null ? null
            : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        try { m.Invoke(target, args); }
        catch (TargetInvocationException e) { Engine.Report(e.InnerException); }
    }

    /// <summary>A finger goes down, moves in six steps and lifts, a frame each.</summary>
    void Drag(float[] p)
    {
        // A sixth of the way per step: from (0,0) to (60,30) the step is (10,5), and the moves
        // land on (10,5) through (60,30).
        Vector2 from = new Vector2(p[0], p[1]), step = (new Vector2(p[2], p[3]) - from) * (1f / 6);
        Input.touches.Add(new Touch { phase = TouchPhase.Began, position = from });
        Engine.Frame();
        for (int i = 1; i <= 6; i++)
        {
            Input.touches[0] = new Touch { phase = TouchPhase.Moved, position = from + step * i, deltaPosition = step };
            Engine.Frame();
        }
        Input.touches[0] = new Touch { phase = TouchPhase.Ended, position = from + step * 6 };
        Engine.Frame();
        // Cleared so that later frames see no touch at all.
        Input.touches.Clear();
    }

    /// <summary>Each active UI object with its text, fill or sprite.</summary>
    void ShowScreen()
    {
        foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            Graphic g = o.GetComponent<Graphic>();
            if (g == null || !g.enabled) continue;
            // A Text prints its text in quotes. An Image prints its sprite name in brackets, plus
            // "fill 0.25" style when fillAmount is below 1. Any other Graphic prints its name
            // alone.
            string shown = g is Text t ? " \"" + t.text + "\""
                : g is Image i ? (i.sprite != null ? " [" + i.sprite.name + "]" : "") + (i.fillAmount < 1 ? " fill " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "")
                : "";
            output.WriteLine("  " + o.name + shown);
        }
    }
}
