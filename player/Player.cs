// The player: does Unity's part for the game's scripts. It registers the scenes, opens Title and
// reads one command a line from standard input; after each, one frame runs.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
    /// <summary>
    /// Set by a "drag" and cleared by a "down" or "up", so a run of drags gets OnBeginDrag only on
    /// its first one; "mouse", "click" and other commands leave it unchanged.
    /// </summary>
    static bool dragging;

    public static void Main(string[] args)
    {
        // Any argument equal to "--mobile" sets the mobile flag before any scene is built, so
        // scripts see it from their first frame.
        Application.isMobilePlatform = args.Contains("--mobile");
        Scenes.register();
        SceneManager.LoadScene("Title");
        World.frame();
        string line;
        // Reading stops at the end of standard input or when command returns false, which happens
        // after "quit" or once a script has called Application.Quit.
        while ((line = Console.ReadLine()) != null && command(line)) { }
    }

    /// <summary>
    /// Runs one command, then one frame; false once the game has ended.
    /// </summary>
    public static bool command(string line)
    {
        // Runs of spaces give no empty words, so "send  Shop  x" is ["send", "Shop", "x"]; a blank
        // line gives no words, the null case skips it, and a frame still runs.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.FirstOrDefault())
            {
                case null: break;
                case "quit": return false;
                // "send Shooter foo 2" calls foo on Shooter with the string "2", which SendMessage
                // converts to the parameter's type; with only three words the value is null.
                case "send": find(w[1]).SendMessage(w[2], w.Length > 3 ? w[3] : null); break;
                case "click": click(find(w[1])); break;
                case "mouse": Input.mousePosition = point(w); break;
                // All three read x from the second word and y from the third; "mouse" only stores
                // the point and sends no event.
                case "down": case "drag": case "up": pointer(w[0], point(w)); break;
                // The invariant culture makes "0.5" parse the same under any system locale.
                case "wait": World.run(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "show": show(); break;
                default: Console.Error.WriteLine("unknown command: " + line); break;
            }
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
        }
        World.frame();
        return !Application.quitting;
    }

    // The first name by GameObject.Find, the rest by Transform.Find.
    public static GameObject find(string path)
    {
        // At most one split: "Shop/scroll/panel" gives "Shop", looked up by name among active
        // objects, and "scroll/panel", walked child by child; a name not found leaves null and the
        // member access throws.
        string[] names = path.Split('/', 2);
        GameObject go = GameObject.Find(names[0]);
        return names.Length > 1 ? go.transform.Find(names[1]).gameObject : go;
    }

    static Vector2 point(string[] w)
    {
        return new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
    }

    static void click(GameObject go)
    {
        // A Button wins over a collider; an object with neither, or with only a disabled collider,
        // is clicked with no effect.
        Button button = go.GetComponent<Button>();
        BoxCollider collider = go.GetComponent<BoxCollider>();
        if (button) button.onClick.Invoke();
        else if (collider && collider.enabled) go.SendMessage("OnMouseDown");
    }

    // What Unity's event system hands the scene's handlers; a begin drag comes with the first drag.
    static void pointer(string kind, Vector2 position)
    {
        PointerEventData data = new PointerEventData { position = position };
        // Every active object is offered the same event, through the first of its components that
        // has the handler.
        foreach (GameObject go in GameObject.FindObjectsOfType(typeof(GameObject)))
        {
            if (kind == "down") go.GetComponent<IPointerDownHandler>()?.OnPointerDown(data);
            if (kind == "up") go.GetComponent<IPointerUpHandler>()?.OnPointerUp(data);
            if (kind == "drag" && !dragging) go.GetComponent<IBeginDragHandler>()?.OnBeginDrag(data);
            if (kind == "drag") go.GetComponent<IDragHandler>()?.OnDrag(data);
        }
        dragging = kind == "drag";
    }

    static void show()
    {
        // Prints the scene name, then one indented line per Text, TextMesh or Animator, such as `
        // Title/PlayPop <state>`; an object with two of these gets two lines.
        Console.WriteLine(World.scene);
        foreach (GameObject go in GameObject.FindObjectsOfType(typeof(GameObject)))
        {
            Text text = go.GetComponent<Text>();
            TextMesh mesh = go.GetComponent<TextMesh>();
            Animator anim = go.GetComponent<Animator>();
            if (text) Console.WriteLine("  " + path(go.transform) + " \"" + text.text + "\"");
            if (mesh) Console.WriteLine("  " + path(go.transform) + " \"" + mesh.text + "\"");
            if (anim) Console.WriteLine("  " + path(go.transform) + " <" + anim.GetCurrentAnimatorStateInfo(0).name + ">");
        }
    }

    static string path(Transform t)
    {
        // Joins names from the root down, such as "HUD/bulletCounter/Im", which is the form find
        // accepts.
        return t.parent ? path(t.parent) + "/" + t.gameObject.name : t.gameObject.name;
    }
}
