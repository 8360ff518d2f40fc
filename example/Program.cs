// The start: does the engine's part for the game's scripts. It loads the scene, then reads
// commands from standard input, one a line (see README.md), each followed by one frame.
using System;
using System.Linq;
using Game.Core;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// One frame at 60 per second, about 0.0167 s: the length of the frame Start runs and of the
    /// single frame Run adds after every command except frames.
    /// </summary>
    const float FrameTime = 1f / 60;

    /// <summary>
    /// A fresh engine with the scene loaded and its first frame run.
    /// </summary>
    public static void Start()
    {
        // Reset comes first so each Start begins from an empty engine. Scene.Build is registered
        // under Scene.Name before LoadScene asks for that name, and one frame then runs on the
        // loaded scene.
        EngineHost.Reset();
        EngineHost.RegisterScene(Scene.Name, Scene.Build);
        EngineHost.LoadScene(Scene.Name);
        EngineHost.Frame(FrameTime);
    }

    /// <summary>
    /// Splits the line on spaces and reads the first word as the command. With at least two
    /// arguments, a final integer is split off. For example, "click Canvas/BtnTop 0" gives
    /// hasNumber true, number 0, withoutNumber "Canvas/BtnTop" and rest "Canvas/BtnTop 0". A blank
    /// line returns at once and runs no frame.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string rest = string.Join(" ", words.Skip(1));
        int number = 0;
        // A lone argument is never taken as a number, so "show 7" looks up an object named 7
        // rather than splitting off 7.
        bool hasNumber = words.Length > 2 && int.TryParse(words[words.Length - 1], out number);
        string withoutNumber = string.Join(" ", words.Skip(1).Take(words.Length - (hasNumber ? 2 : 1)));
        switch (words[0])
        {
            // frames N [seconds] runs N frames, each of the given length or of FrameTime. The
            // invariant culture makes "0.5" parse the same in any locale. "frames 0" runs none,
            // and the return skips the extra frame the other commands get.
            case "frames":
                float seconds = words.Length > 2 ? float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture) : FrameTime;
                for (int i = 0; i < int.Parse(words[1]); i++)
                {
                    EngineHost.Frame(seconds);
                }
                return;
            case "call":
                // A trailing integer becomes the only argument: "call ScoreManager setMove 3"
                // looks for setMove(int) and calls it with 3. Without one, only a parameterless
                // method matches.
                Call(withoutNumber, hasNumber ? new object[] { number } : new object[0]);
                break;
            case "click":
                // -1 means no child index was given, so the found object itself is clicked.
                Click(withoutNumber, hasNumber ? number : -1);
                break;
            case "ball":
                // The whole argument names the target, which receives OnTriggerEnter2D with the
                // ball's trigger collider, as if the ball had entered it.
                GameObject target = GameObject.Find(rest);
                if (target == null)
                {
                    Console.WriteLine("no active object " + rest);
                }
                else
                {
                    Collider2D ballTrigger = GameObject.Find("Ball/Ball Trigger").GetComponent<Collider2D>();
                    // Moves Ball, the trigger's parent, to the scene root before the message is
                    // sent.
                    ballTrigger.transform.parent.parent = null;
                    target.SendMessage("OnTriggerEnter2D", ballTrigger);
                }
                break;
            case "show":
                Console.WriteLine(Show(rest));
                break;
            case "prefs":
                foreach (var pair in PlayerPrefs.All)
                {
                    Console.WriteLine(pair.Key + " = " + pair.Value);
                }
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
        // Every command except frames is followed by one frame, unknown commands included, so
        // whatever a command started runs once before the next line is read.
        EngineHost.Frame(FrameTime);
    }

    /// <summary>
    /// Splits at the last space, so names with spaces work: "Main Camera X" targets "Main Camera"
    /// with method X. Components are tried in GetComponents order. Only the first one with a public
    /// method of that name taking exactly the argument types is invoked. A string with no space, a
    /// missing object and a missing method all print the same message.
    /// </summary>
    static void Call(string objectAndMethod, object[] args)
    {
        int split = objectAndMethod.LastIndexOf(' ');
        string method = objectAndMethod.Substring(split + 1);
        GameObject target = split < 0 ? null : GameObject.Find(objectAndMethod.Substring(0, split));
        foreach (Component c in target == null ? new Component[0] : target.GetComponents<Component>())
        {
            var info = c.GetType().GetMethod(method, args.Select(a => a.GetType()).ToArray());
            if (info != null)
            {
                info.Invoke(c, args);
                return;
            }
        }
        Console.WriteLine("no active object with " + objectAndMethod);
    }

    /// <summary>
    /// A child index picks that child in sibling order: "click Canvas/BtnTop 0" reaches
    /// BtnSettings, the first button Scene adds there. An AnimatedButton gets a left-button pointer
    /// click. A plain Button fires onClick only while interactable; otherwise it counts as no
    /// button.
    /// </summary>
    static void Click(string path, int child)
    {
        GameObject target = GameObject.Find(path);
        if (target != null && child >= 0)
        {
            target = target.transform.GetChild(child).gameObject;
        }
        var animated = target == null ? null : target.GetComponent<AnimatedButton>();
        var button = target == null ? null : target.GetComponent<Button>();
        if (animated != null)
        {
            animated.OnPointerClick(new PointerEventData { button = PointerEventData.InputButton.Left });
        }
        else if (button != null && button.interactable)
        {
            button.onClick.Invoke();
        }
        else
        {
            Console.WriteLine("no button at " + path);
        }
    }

    /// <summary>
    /// Prints the path and whether the object is active in the hierarchy. A Text adds its text in
    /// quotes. A sprite name follows, taken from an Image first, else from a SpriteRenderer; a null
    /// sprite adds nothing. TimerVideo as Scene builds it ends in ': active "10 min"'.
    /// </summary>
    static string Show(string path)
    {
        GameObject go = EngineHost.Find(path, true);
        if (go == null)
        {
            return path + ": missing";
        }
        string shown = path + ": " + (go.activeInHierarchy ? "active" : "inactive");
        Text text = go.GetComponent<Text>();
        Sprite sprite = go.GetComponent<Image>() != null ? go.GetComponent<Image>().sprite
            : go.GetComponent<SpriteRenderer>() != null ? go.GetComponent<SpriteRenderer>().sprite : null;
        if (text != null)
        {
            shown += " \"" + text.text + "\"";
        }
        if (sprite != null)
        {
            shown += " " + sprite.name;
        }
        return shown;
    }

    /// <summary>
    /// The prefs file comes from PLAYERPREFS, else playerprefs.txt. It is saved after Start and
    /// after every command, so it holds the state of each step. The loop ends when ReadLine returns
    /// null at the end of input.
    /// </summary>
    public static void Main()
    {
        PlayerPrefs.Load(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt");
        Start();
        PlayerPrefs.Save();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
            PlayerPrefs.Save();
        }
    }
}
