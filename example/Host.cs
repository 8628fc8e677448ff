// The engine's part of a run: what the player's touches, the UI buttons, physics and the screen
// would do, as host actions, one a line. Every action but wait and show is followed by one frame.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    const float FrameTime = 1f / 60;

    public static void Do(string line)
    {
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word.FirstOrDefault())
        {
            case "click": Click(word[1], word.Length > 2 ? Find(word[2]) : null); break;
            case "press": Engine.Press(Number(word[1])); break;
            case "release": Engine.Release(); break;
            case "move": Find(word[1]).transform.position = new Vector3(Number(word[2]), Number(word[3]), 0); break;
            case "hit":
                var (one, other) = (Find(word[1]), Find(word[2]));
                one.SendMessage("OnCollisionEnter2D", new Collision2D(other));
                other.SendMessage("OnCollisionEnter2D", new Collision2D(one));
                break;
            case "wait":
                for (int i = (int)Math.Round(Number(word[1]) / FrameTime); i > 0 && !Engine.quit; i--) Engine.Frame(FrameTime);
                return;
            case "show": Show(); return;
            default: Console.WriteLine("unknown action: " + line); return;
        }
        Engine.Frame(FrameTime);
    }

    /// <summary>The object of that name or path (A/B); where several match, the first active one.</summary>
    public static GameObject Find(string path)
    {
        var found = Engine.Objects(false).Where(g => ("/" + PathOf(g)).EndsWith("/" + path)).ToList();
        return found.FirstOrDefault(g => g.activeInHierarchy) ?? found.FirstOrDefault() ?? throw new ArgumentException("no object " + path);
    }

    static string PathOf(GameObject g) => g.transform.parent ? PathOf(g.transform.parent.gameObject) + "/" + g.name : g.name;

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    // A UI button: the public method on the first active component of that type.
    static void Click(string typeAndMethod, GameObject argument)
    {
        int dot = typeAndMethod.LastIndexOf('.');
        var type = typeof(MenuManager).Assembly.GetType(typeAndMethod[..dot]) ?? throw new ArgumentException("no type " + typeAndMethod[..dot]);
        var target = Engine.Objects(true).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null) ?? throw new ArgumentException("no active " + type.Name);
        var method = typeAndMethod[(dot + 1)..];
        if (type.GetMethod(method) == null) throw new ArgumentException("no method " + typeAndMethod);
        Engine.Call((MonoBehaviour)target, method, argument == null ? new object[0] : new object[] { argument });
    }

    static void Show()
    {
        var camera = Camera.main;
        if (camera) Console.WriteLine($"camera at {camera.transform.position}, size {camera.orthographicSize:0.##}");
        foreach (var g in Engine.Objects(true))
        {
            var text = g.GetComponent<Text>();
            var sprite = g.GetComponent<SpriteRenderer>()?.sprite;
            Console.WriteLine(new string(' ', 2 * PathOf(g).Count(c => c == '/')) + g.name
                + (text ? $" \"{text.text}\"" : "") + (sprite ? $" [{sprite.name}]" : ""));
        }
    }
}
