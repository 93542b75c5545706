/*
 * Drives the game from text lines. The constructor resets Engine, opens the prefs file, sets the
 * WWW and AdRequest flags, lets Scenes register its builders and loads Splash. Do turns each later
 * line into frames or input: wait and key run Engine.Frame, and axis only sets a value for later
 * frames. Tap, enter and hit reach scripts through Engine.Call and Engine.Contact, which log a
 * script's exception to Engine.errors instead of throwing it out of Do.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: it starts the Splash scene and carries out the typed commands (wait, tap,
/// key, axis, enter, hit, look).
/// </summary>
public class Host
{
    public Scenes scenes;

    public Host(string prefs_file, bool online, bool no_fill)
    {
        // Order matters here. Reset clears Engine.builders, so new Scenes() must come after it.
        // The builders must also be registered before LoadScene("Splash"), which would otherwise
        // fail on the dictionary lookup.
        Engine.Reset();
        PlayerPrefs.Open(prefs_file);
        WWW.online = online;
        AdRequest.no_fill = no_fill;
        Application.identifier = "com.example.cargame";
        scenes = new Scenes();
        Engine.LoadScene("Splash");
    }

    /// <summary>The first object of the active scene with that name, shown or hidden.</summary>
    public static GameObject Find(string name)
    {
        // SceneObjects leaves out prefabs and objects of earlier scenes but keeps inactive ones,
        // so a hidden panel is still found; with no match the result is null.
        return Engine.SceneObjects().FirstOrDefault(go => go.name == name);
    }

    public void Do(string line)
    {
        // Splits into at most two parts, the command word and everything after it, so an argument
        // keeps its inner spaces. Blank lines and lines starting with # do nothing.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return;
        }
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "wait":
                // Seconds become whole frames of Engine.step: "wait 0.5" gives 0.5 / 0.02 = 25
                // frames. The loop ends early once Engine.quit is set.
                int frames = (int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Engine.step);
                for (int n = 0; n < frames && !Engine.quit; n++)
                {
                    Engine.Frame();
                }
                break;
            case "tap":
                Tap(rest);
                break;
            case "key":
                // The key is seen by exactly one frame, since Frame clears Input.keys at its end.
                // A name that is not a KeyCode makes Enum.Parse throw out of Do.
                Input.keys.Add(Enum.Parse<KeyCode>(rest));
                Engine.Frame();
                break;
            case "axis":
                string[] axis = rest.Split(' ');
                Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
                break;
            case "enter":
            case "hit":
                Meet(rest, words[0] == "enter");
                break;
            case "look":
                Look(rest);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    void Tap(string rest)
    {
        // Takes "Type.Method" and an optional argument. The type is looked up in the assembly that
        // holds Homemanager, and the script is the first scene object's component of that type.
        // The method must be public with one parameter when an argument is given, and none
        // otherwise.
        string[] words = rest.Split(' ', 2);
        string[] names = words[0].Split('.');
        Type type = typeof(Homemanager).Assembly.GetType(names[0]);
        MonoBehaviour script = type == null ? null : Engine.SceneObjects().Select(go => go.GetComponent(type)).OfType<MonoBehaviour>().FirstOrDefault();
        MethodInfo method = type?.GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(m => m.Name == names[1] && m.GetParameters().Length == (words.Length > 1 ? 1 : 0));
        if (script == null || method == null)
        {
            Console.WriteLine("no button " + words[0]);
            return;
        }
        object[] args = new object[0];
        if (words.Length > 1)
        {
            Type wanted = method.GetParameters()[0].ParameterType;
            GameObject named = Find(words[1]);
            // An argument that parses as an integer is always passed as an int, even when an
            // object has that name. Otherwise a named object is passed as itself or as its
            // component of the parameter type, and anything else as the raw string.
            if (int.TryParse(words[1], out int number))
            {
                args = new object[] { number };
            }
            else if (named != null && wanted != typeof(string))
            {
                args = new object[] { wanted == typeof(GameObject) ? named : named.GetComponent(wanted) };
            }
            else
            {
                args = new object[] { words[1] };
            }
        }
        Engine.Call(script, method.Name, args);
    }

    void Meet(string tag, bool trigger)
    {
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        GameObject other = GameObject.FindGameObjectWithTag(tag);
        if (car == null || other == null)
        {
            Console.WriteLine("nothing to meet: " + tag);
            return;
        }
        Collider car_collider = car.GetComponent<Collider>(), other_collider = other.GetComponent<Collider>();
        // Each side receives the other side's part: its collider for enter, or for hit a Collision
        // whose gameObject and other name the other side.
        if (trigger)
        {
            Engine.Contact(car, other, "OnTriggerEnter", other_collider, car_collider);
        }
        else
        {
            Engine.Contact(car, other, "OnCollisionEnter", new Collision { gameObject = other, other = other_collider }, new Collision { gameObject = car, other = car_collider });
        }
    }

    void Look(string name)
    {
        if (name == "")
        {
            Console.WriteLine(Engine.scene_name);
            foreach (GameObject go in Engine.SceneObjects().Where(go => go.activeInHierarchy))
            {
                Text text = go.GetComponent<Text>();
                if (text != null && text.text != "")
                {
                    Console.WriteLine(go.name + ": " + text.text.TrimEnd('\n'));
                }
            }
            return;
        }
        GameObject found = Find(name);
        if (found == null)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        Describe(found.transform, "");
    }

    /// <summary>
    /// Prints one line per object, then its children two spaces deeper, depth first. Shown or
    /// hidden follows activeInHierarchy, so a child of a hidden parent prints as hidden.
    /// </summary>
    static void Describe(Transform t, string indent)
    {
        GameObject go = t.gameObject;
        string line = indent + go.name + (go.activeInHierarchy ? " shown" : " hidden");
        Text text = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        Animator animator = go.GetComponent<Animator>();
        if (text != null)
        {
            line += " text \"" + text.text.TrimEnd('\n') + "\"";
        }
        if (image != null)
        {
            line += " sprite " + (image.sprite != null ? image.sprite.name : "none") + " colour " + image.color + " fill " + image.fillAmount;
        }
        if (animator != null && animator.state != null)
        {
            line += " animator " + animator.state;
        }
        Console.WriteLine(line + " scale " + t.localScale);
        for (int n = 0; n < t.childCount; n++)
        {
            Describe(t.GetChild(n), indent + "  ");
        }
    }
}
