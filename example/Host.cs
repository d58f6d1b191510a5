// The host: does the engine's part for the game in src/. It loads the first scene, Game2Menu, from
// its scene table (Scenes.cs, GameScenes.cs), reads commands one a line and runs frames, so the
// game can be played from a terminal or a piped script.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    static readonly HashSet<Type> pluginTypes = new HashSet<Type> { typeof(GUIAnimFREE), typeof(GUIAnimSystemFREE), typeof(EasyTTSUtil) };

    /// <summary>Options: --service URL, --prefs FILE, --screen WxH.</summary>
    public Host(string[] args)
    {
        string prefs = "playerprefs.json";
        Engine.Reachable = false;
        Engine.ScreenWidth = 1920;
        Engine.ScreenHeight = 1080;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            switch (args[i])
            {
                case "--service":
                    Engine.Reachable = true;
                    GameVocav2Service.url_get = new Uri(new Uri(args[i + 1]), new Uri(GameVocav2Service.url_get).PathAndQuery).ToString();
                    break;
                case "--prefs":
                    prefs = args[i + 1];
                    break;
                case "--screen":
                    string[] size = args[i + 1].Split('x');
                    Engine.ScreenWidth = int.Parse(size[0]);
                    Engine.ScreenHeight = int.Parse(size[1]);
                    break;
                default:
                    throw new ArgumentException("unknown option " + args[i]);
            }
        }
        Engine.Reset(prefs);
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game2Menu");
        Engine.Frame();
        Engine.Frame();
    }

    public static void Main(string[] args)
    {
        var host = new Host(args);
        string line;
        while ((line = Console.ReadLine()) != null && host.Run(line)) { }
    }

    /// <summary>Runs one command; false once the game has quit.</summary>
    public bool Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
        if (words[0].Length == 0 || words[0].StartsWith("#")) return true;
        Engine.Out.WriteLine("> " + line.Trim());
        switch (words[0])
        {
            case "list": List(); Engine.Frame(); break;
            case "tap": Tap(rest); Engine.Frame(); break;
            case "set": Set(rest); Engine.Frame(); break;
            case "drag": Drag(rest); break;
            case "send": Send(rest); Engine.Frame(); break;
            case "pause": Engine.Broadcast("OnApplicationPause", true); Engine.Frame(); break;
            case "resume": Engine.Broadcast("OnApplicationPause", false); Engine.Frame(); break;
            case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
            case "show": Show(); Engine.Frame(); break;
            case "quit": Engine.QuitRequested = true; break;
            default: Engine.Out.WriteLine("unknown command: " + words[0]); break;
        }
        if (!Engine.QuitRequested) return true;
        Engine.Broadcast("OnApplicationQuit");
        return false;
    }

    /// <summary>Runs frames; each takes at least a millisecond, so work on other threads gets on as in a real frame.</summary>
    public void Wait(float seconds)
    {
        for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds * 60)) && !Engine.QuitRequested; i++)
        {
            Engine.Frame();
            System.Threading.Thread.Sleep(1);
        }
    }

    static bool IsGameType(Type t)
    {
        return t.Namespace == null && !pluginTypes.Contains(t) && t.Assembly == typeof(GameManager).Assembly;
    }

    static IEnumerable<Component> Active()
    {
        foreach (GameObject go in Engine.SceneObjects)
            if (go.activeInHierarchy)
                foreach (Component c in go.components.ToList())
                    if (!c.destroyed && (!(c is Behaviour) || ((Behaviour)c).enabled)) yield return c;
    }

    void List()
    {
        var seen = new HashSet<Type>();
        foreach (Component c in Active())
        {
            Type t = c.GetType();
            if (!IsGameType(t) || !seen.Add(t)) continue;
            var names = t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(m => !m.IsSpecialName)
                .Select(m => m.Name + "(" + string.Join(", ", m.GetParameters().Select(p => p.ParameterType.Name)) + ")");
            if (names.Any()) Engine.Out.WriteLine(t.Name + ": " + string.Join(" ", names));
        }
    }

    void Tap(string rest)
    {
        string[] parts = rest.Split(new[] { ' ' }, 2);
        string[] target = parts[0].Split('.');
        Component c = Active().FirstOrDefault(x => x.GetType().Name == target[0]);
        if (c == null) { Engine.Out.WriteLine("no active " + target[0]); return; }
        int argc = parts.Length > 1 ? 1 : 0;
        MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(x => x.Name == target[1] && x.GetParameters().Length == argc);
        if (m == null) { Engine.Out.WriteLine("no method " + parts[0]); return; }
        object[] args = new object[argc];
        if (argc == 1)
        {
            args[0] = Argument(m.GetParameters()[0].ParameterType, parts[1].Trim());
            if (args[0] == null) { Engine.Out.WriteLine("nothing named or showing " + parts[1].Trim()); return; }
        }
        try
        {
            m.Invoke(c, args);
        }
        catch (TargetInvocationException e)
        {
            Engine.Out.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
        }
    }

    static object Argument(Type type, string text)
    {
        if (type == typeof(int)) return int.Parse(text);
        if (type == typeof(float)) return float.Parse(text, CultureInfo.InvariantCulture);
        if (type == typeof(string)) return text;
        List<Component> all = Active().Where(x => type.IsInstanceOfType(x)).ToList();
        return all.FirstOrDefault(x => x.name == text)
            ?? all.FirstOrDefault(x => Texts(x.gameObject).Any(t => t.text == text));
    }

    static IEnumerable<Text> Texts(GameObject go)
    {
        if (!go.activeInHierarchy) yield break;
        if (go.Find(typeof(Text)) is Text own) yield return own;
        foreach (Transform child in go.transform.children)
            foreach (Text t in Texts(child.gameObject)) yield return t;
    }

    static GameObject Named(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null) Engine.Out.WriteLine("no active object " + name);
        return go;
    }

    void Set(string rest)
    {
        string[] parts = rest.Split(' ');
        GameObject go = Named(parts[0]);
        if (go == null) return;
        if (go.Find(typeof(Slider)) is Slider slider) slider.value = float.Parse(parts[1], CultureInfo.InvariantCulture);
        else if (go.Find(typeof(Dropdown)) is Dropdown dropdown) dropdown.value = int.Parse(parts[1]);
        else Engine.Out.WriteLine(parts[0] + " is no slider or dropdown");
    }

    /// <summary>Presses the mouse on one object, moves onto another over a few frames, releases.</summary>
    void Drag(string rest)
    {
        string[] parts = rest.Split(' ');
        GameObject from = Named(parts[0]), to = Named(parts[1]);
        if (from == null || to == null) { Engine.Frame(); return; }
        Vector3 a = from.transform.position, b = to.transform.position;
        for (int i = 0; i <= 10; i++)
        {
            Engine.SetMouse(Vector3.Lerp(a, b, i / 10f), true);
            Engine.Frame();
        }
        Engine.SetMouse(b, false);
        for (int i = 0; i < 3; i++) Engine.Frame();
    }

    void Send(string rest)
    {
        string[] parts = rest.Split(new[] { ' ' }, 3);
        GameObject go = Named(parts[0]);
        if (go == null) return;
        if (parts.Length > 2) go.SendMessage(parts[1], parts[2]);
        else go.SendMessage(parts[1]);
    }

    /// <summary>Prints each visible text as "object: text", marking sprites and dimmed buttons, then the main camera's size.</summary>
    void Show()
    {
        foreach (GameObject go in Engine.SceneObjects)
            if (go.transform.parent == null) Show(go);
        if (Camera.main != null) Engine.Out.WriteLine("camera: " + Camera.main.orthographicSize.ToString("0.##", CultureInfo.InvariantCulture));
    }

    static void Show(GameObject go)
    {
        if (!go.activeInHierarchy || (go.Find(typeof(GUIAnimFREE)) is GUIAnimFREE anim && anim.movedOut)) return;
        GameObject owner = go.name == "Text" && go.transform.parent != null ? go.transform.parent.gameObject : go;
        string line = null;
        if (go.Find(typeof(Text)) is Text text && text.text.Length > 0) line = text.text.Replace("\n", " / ");
        if (go.Find(typeof(Dropdown)) is Dropdown dropdown) line = dropdown.captionText;
        if (line != null)
        {
            if (owner.Find(typeof(Image)) is Image image && image.sprite != null) line += " (" + image.sprite.name + ")";
            if (Dimmed(go)) line += " [dimmed]";
            Engine.Out.WriteLine(owner.name + ": " + line);
        }
        else if (Alpha(go) >= 0 && Alpha(go) < 1 && !Texts(go).Any())
        {
            Engine.Out.WriteLine(go.name + ": [dimmed]");
        }
        foreach (Transform child in go.transform.children.ToList()) Show(child.gameObject);
    }

    static float Alpha(GameObject go)
    {
        if (go.Find(typeof(Image)) is Image image) return image.color.a;
        if (go.Find(typeof(SpriteRenderer)) is SpriteRenderer sprite) return sprite.color.a;
        return -1;
    }

    static bool Dimmed(GameObject go)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            float a = Alpha(t.gameObject);
            if (a >= 0) return a < 1;
        }
        return false;
    }
}
