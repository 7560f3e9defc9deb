// The player: the typed commands that stand in for a touch screen, and "show", which prints what
// a player would see of the open scene.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Facebook.Unity.Example;

/// <summary>
/// Drives the built scenes by text: Run parses one command, acts through Find and the input
/// helpers, then advances time, and Show walks the active objects to report what is visible. Find's
/// rules decide which object every named command reaches.
/// </summary>
public static class Player
{
    /// <summary>Registers the scenes and opens the splash, or the sharing SDK's example menus.</summary>
    public static void Start(string scene = null)
    {
        Scenes.Register();
        if (scene == "menus") Engine.Open(Scenes.Menus);
        else Engine.Open(0);
        Engine.Frame();
    }

    /// <summary>Runs one command line; every command but wait is followed by one second of frames.</summary>
    public static string Run(string line)
    {
        // Empty entries are removed, so repeated spaces do not create blank words, and a blank
        // line returns an empty string.
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        // For "swipe Tile 0,1 right", rest is "Tile 0,1 right", last is "right" and allButLast is
        // "Tile 0,1"; a one-word line gives an empty allButLast, since Take with a negative count
        // takes nothing.
        string rest = string.Join(" ", words.Skip(1));
        string last = words.Last();
        string allButLast = string.Join(" ", words.Skip(1).Take(words.Length - 2));
        string output = "";
        switch (words[0])
        {
            case "click": Click(rest); break;
            case "swipe": Swipe(allButLast, last); break;
            case "tap": Tap(); break;
            // The value is the last word, parsed with invariant culture, as in "slide Dev Level
            // Slider 0.5".
            case "slide": Slide(allButLast, float.Parse(last, CultureInfo.InvariantCulture)); break;
            case "send": Send(words.Skip(1).ToArray()); break;
            // wait runs only the given seconds, skipping the extra second; more than one word
            // after it fails to parse.
            case "wait": Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture)); return "";
            case "show": output = Show(); break;
            default: return "Unknown command: " + words[0] + "\n";
        }
        Engine.Run(1f);
        return output;
    }

    /// <summary>The active object of that name; "Level N" also finds the level button showing N.</summary>
    public static GameObject Find(string name)
    {
        // An exact name wins; otherwise "Level 3" finds the first level button whose ButtonIndex
        // is 3. Both searches follow Engine.SceneObjects order and skip inactive objects.
        GameObject[] active = Engine.SceneObjects.Where(go => go.activeInHierarchy).ToArray();
        return active.FirstOrDefault(go => go.name == name) ?? active.Select(go => go.GetComponent<ButtonHelper>())
            .Where(b => b != null && b.CurrentButton == DallaTec.PanelButton.iButton.Level && "Level " + b.ButtonIndex == name)
            .Select(b => b.gameObject).FirstOrDefault();
    }

    static GameObject Require(string name)
    {
        GameObject go = Find(name);
        // Missing objects are reported on the console and null goes back for the caller to stop
        // on.
        if (go == null) Console.WriteLine("No active object named " + name);
        return go;
    }

    public static void Click(string name)
    {
        UnityEngine.Object[] menus = UnityEngine.Object.FindObjectsOfType(typeof(MenuBase));
        // While any menu exists, the name goes to every menu's Press and no object is looked up.
        if (menus.Length > 0)
        {
            foreach (MenuBase menu in menus) menu.Press(name);
            return;
        }
        GameObject go = Require(name);
        if (go == null) return;
        // Press down, press up, then click, each to every component with that method; objects
        // without one ignore the message.
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>Touches the tile on screen, drags one tile's width that way and releases.</summary>
    public static void Swipe(string tile, string direction)
    {
        GameObject go = Require(tile);
        if (go == null) return;
        Vector3 step;
        switch (direction)
        {
            case "left": step = new Vector3(-1, 0, 0); break;
            case "right": step = new Vector3(1, 0, 0); break;
            case "up": step = new Vector3(0, 1, 0); break;
            case "down": step = new Vector3(0, -1, 0); break;
            default: Console.WriteLine("Swipe left, right, up or down"); return;
        }
        Vector3 from = go.transform.position;
        // The drag spans the tile's collider width in world units, 1.5 for a board tile at scale
        // 1, so the touch ends over the neighbouring tile.
        Vector3 to = from + step * (go.GetComponent<BoxCollider2D>().size.x * go.transform.lossyScale.x);
        Touch(Camera.main.WorldToScreenPoint(from), Camera.main.WorldToScreenPoint(to));
    }

    public static void Tap()
    {
        Vector3 centre = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        Touch(centre, centre);
    }

    static void Touch(Vector3 down, Vector3 up)
    {
        Engine.Touch(down, true);
        // A frame after the press and another after the release, so each touch state gets a frame
        // of its own.
        Engine.Frame();
        Engine.Touch(up, false);
        Engine.Frame();
    }

    public static void Slide(string name, float value)
    {
        GameObject go = Require(name);
        if (go == null) return;
        UISlider slider = go.GetComponent<UISlider>();
        // An NGUI slider is preferred; otherwise the UGUI Slider on the object gets the value.
        if (slider != null) slider.value = value;
        else go.GetComponent<UnityEngine.UI.Slider>().value = value;
    }

    /// <summary>send NAME METHOD [ARG]: the longest leading words that name an active object are its name.</summary>
    public static void Send(string[] words)
    {
        // Tries the longest name first and needs at least one name word plus a method word: for
        // "Level Slider SliderValueChanged 0.5", split 3 finds no object named "Level Slider
        // SliderValueChanged", then split 2 finds "Level Slider".
        for (int split = words.Length - 1; split > 0; split--)
        {
            GameObject go = Find(string.Join(" ", words.Take(split)));
            if (go == null) continue;
            string method = words[split];
            string arg = string.Join(" ", words.Skip(split + 1));
            // The first component with a method of that name, public or not, supplies the
            // parameter type; an enum argument is parsed by member name and anything else
            // converted with invariant culture.
            MethodInfo m = go.GetComponents<Component>().Select(c => c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                .FirstOrDefault(x => x != null);
            Type type = m?.GetParameters().FirstOrDefault()?.ParameterType;
            // With no parameter, or no argument words, null is sent.
            object value = type == null || arg.Length == 0 ? null : type.IsEnum ? Enum.Parse(type, arg) : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
            // SendMessage reaches every component on the object with that method, not only the one
            // inspected.
            go.SendMessage(method, value);
            return;
        }
        Console.WriteLine("No active object named in: " + string.Join(" ", words));
    }

    /// <summary>The active objects of the scene, one a line, with what a player would see of each.</summary>
    public static string Show()
    {
        StringBuilder text = new StringBuilder();
        text.AppendLine("Scene " + Application.loadedLevel + ": " + Scenes.NameOf(Application.loadedLevel));
        // Only root objects are walked here; Print descends into their active children.
        foreach (GameObject go in Engine.SceneObjects.Where(go => go.transform.parent == null && go.activeInHierarchy))
            Print(go, 0, text);
        text.AppendLine("Banner ad: " + (GoogleMobileAds.Api.BannerView.IsShowing ? "shown" : "hidden"));
        return text.ToString();
    }

    static void Print(GameObject go, int depth, StringBuilder text)
    {
        text.Append(new string(' ', depth * 2)).Append(go.name).AppendLine(Describe(go));
        // A tile's children are not listed; its line already carries colour and pips.
        if (go.GetComponent<Tile>() != null) return;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            GameObject child = go.transform.GetChild(i).gameObject;
            if (child.activeSelf) Print(child, depth + 1, text);
        }
    }

    static string Describe(GameObject go)
    {
        StringBuilder d = new StringBuilder();
        // Every component adds its part in component order; unset or disabled sprites, opaque
        // panels and silent audio add nothing.
        foreach (Component c in go.GetComponents<Component>())
        {
            switch (c)
            {
                case UILabel label: d.Append(" \"" + label.text + "\""); break;
                case UI2DSprite sprite when sprite.sprite2D != null && sprite.enabled: d.Append(" [" + sprite.sprite2D.name + "]"); break;
                case UIButton button: d.Append(button.isEnabled ? " (button)" : " (button, disabled)"); break;
                case UISlider slider: d.Append(" slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture)); break;
                case UIPanel panel when panel.alpha < 1f: d.Append(" alpha " + panel.alpha.ToString("0.00", CultureInfo.InvariantCulture)); break;
                case Tile tile: d.Append(": " + tile.TileColour + ", " + tile.LinkCount + (tile.LinkCount == 1 ? " pip" : " pips")); break;
                case UnityEngine.UI.Text label: d.Append(" \"" + label.text + "\""); break;
                case UnityEngine.UI.Slider slider: d.Append(" slider " + slider.value.ToString(CultureInfo.InvariantCulture)); break;
                case AudioSource source when source.clip != null && source.isPlaying: d.Append(" plays " + source.clip.name + (source.mute ? " (muted)" : "")); break;
                case Camera camera: d.Append(" camera size " + camera.orthographicSize.ToString("0.00", CultureInfo.InvariantCulture) + " rect " + camera.rect); break;
                case MenuBase menu: d.Append(" buttons: " + string.Join(", ", menu.Labels) + "; status: " + menu.Status + "; response: " + menu.LastResponse); break;
            }
        }
        return d.ToString();
    }
}
