// The host does the engine's part for the game's scripts and no more: it lays out each scene's objects as the
// scenes would, runs frames of 0.1 s and takes typed commands: click NAME, wait SECONDS, set Class.field value, show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Scenes are added in build order, so each scene's index is its place here: 0 Loading, 1
    /// MainMenu, 2 to 11 Level1 to Level10, and 12 LevelSelect.
    /// </summary>
    static Host()
    {
        SceneManager.scenes.Add(("Loading", () => Add<Loading>("Loading")));
        SceneManager.scenes.Add(("MainMenu", () =>
        {
            Add<Main>("Main");
            Add<Sounds>("mainsound");
        }));
        for (int level = 1; level <= 10; level++)
        {
            // The scene index skips Loading and MainMenu, so Level1 gets 2 and Level9 gets 10. It
            // is declared inside the loop so each builder captures its own copy, not the loop's
            // last value.
            int index = level + 1;
            SceneManager.scenes.Add(("Level" + level, () => Level(index)));
        }
        SceneManager.scenes.Add(("LevelSelect", () =>
        {
            Add<Main>("Main");
            Add<musicScript>("music");
            Add<SwapWeapons>("SwapWeapons");
        }));
    }

    public static void Open()
    {
        // Only builds the Loading scene; its Start, and so the move to the next scene, waits for
        // the first frame that a wait command runs.
        SceneManager.Load(0);
    }

    static void Level(int index)
    {
        Add<GamManager>("GameManager");
        Add<stopshootoncrounch>("stopshootoncrounch");
        WayPoints patrol = Add<WayPoints>("enemy");
        // The patrol test expects a 0.5 step toward waypoint1 in one 0.1 s frame from the origin.
        patrol.movingSpeed = 5;
        patrol.wayPoints = new[] { At("waypoint1", new Vector3(10, 0, 0)), At("waypoint2", new Vector3(10, 0, 10)), At("waypoint3", new Vector3(0, 0, 10)) };
        if (index == 10)
        {
            Level9 level9 = Add<Level9>("Level9");
            level9.gameObject.AddComponent<Animator>();
            level9.anim = new RuntimeAnimatorController();
            level9.parkpostiton1.transform.position = new Vector3(20, 0, 0);
            level9.ambulanceparkposition.transform.position = new Vector3(0, 0, 20);
        }
    }

    // a script on a new object, each of its public GameObject, Text and Image fields given an object named after it
    static T Add<T>(string name) where T : MonoBehaviour
    {
        T script = new GameObject(name).AddComponent<T>();
        // Only public instance fields of exactly these three types are filled. Each object takes
        // the field's name, which is how the tests find it by name.
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.FieldType == typeof(GameObject))
                field.SetValue(script, new GameObject(field.Name));
            else if (field.FieldType == typeof(Text) || field.FieldType == typeof(Image))
                field.SetValue(script, new GameObject(field.Name).AddComponent(field.FieldType));
        }
        return script;
    }

    static GameObject At(string name, Vector3 position)
    {
        GameObject placed = new GameObject(name);
        placed.transform.position = position;
        return placed;
    }

    public static void Command(string line)
    {
        // Empty entries are dropped, so extra spaces don't shift the words. A blank line has no
        // first word, matches no case and does nothing.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "click":
                Click(words[1]);
                break;
            case "wait":
                // Seconds are rounded to whole 0.1 s frames: wait 0.3 runs 3 frames and wait 0.04
                // runs none. The invariant culture keeps the dot as the decimal point.
                for (int frames = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) / 0.1); frames > 0; frames--)
                    SceneManager.Frame(0.1f);
                break;
            case "set":
                // The name is split at its last dot, so "set Main.sound true" finds type Main and
                // field sound in the game's assembly and converts "true" to a bool. Only static
                // fields can be set, and an unknown class or field throws.
                int dot = words[1].LastIndexOf('.');
                FieldInfo field = typeof(Main).Assembly.GetType(words[1].Substring(0, dot)).GetField(words[1].Substring(dot + 1));
                field.SetValue(null, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
                break;
            case "show":
                Show();
                break;
        }
    }

    // as a button's click does: the public method on the active script that has it
    static void Click(string method)
    {
        // Takes the first enabled script on an active object, in creation order, that declares the
        // method itself; inherited methods are not found. No frame runs here, so a load the method
        // asks for waits for the next wait.
        MonoBehaviour script = SceneManager.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>())
            .FirstOrDefault(s => s.enabled && s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        if (script == null)
            Console.WriteLine("no active script has " + method);
        else
            script.GetType().GetMethod(method).Invoke(script, null);
    }

    static void Show()
    {
        // Shows the last scene built, not one that a click has only asked for.
        Console.WriteLine($"scene {Application.loadedLevel} {SceneManager.scenes[Application.loadedLevel].name}, timeScale {Time.timeScale}");
        foreach (GameObject shown in SceneManager.objects.Where(o => o.activeSelf))
        {
            string line = shown.name + " " + shown.transform.position;
            Text text = shown.GetComponent<Text>();
            Image image = shown.GetComponent<Image>();
            if (text != null) line += " text \"" + text.text + "\"";
            if (image != null) line += " fill " + image.fillAmount + (image.enabled ? " enabled" : " disabled");
            Console.WriteLine(line);
        }
    }
}
