// The host's commands: held keys, frames, clicks, inspector calls, control values, moves and loads.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>A clean engine with every scene registered and scene N loaded.</summary>
    public static void Start(int scene)
    {
        // Reset empties the engine's lists but leaves these static flags of the game's scripts
        // alone, so they are cleared here before any scene is built.
        Engine.Reset();
        tournament_Manager.isCreated = false;
        userSettings.isCreated = false;
        // Scenes are registered before loading because LoadScene looks the index up in the scene
        // table, and an index that is not there throws.
        Scenes.Register();
        Engine.LoadScene(scene);
    }

    public static string Run(string line)
    {
        // Empty entries are dropped, so "frames   3" gives the two words "frames" and "3"; an
        // empty line fails at words[0] inside the try and comes back as an error message.
        var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words[0])
            {
                // Each keys command replaces the whole held set, and "keys" alone releases every
                // key; names must match KeyCode exactly, as in "keys A Space".
                case "keys": Input.Hold(words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray()); break;
                // With no count one frame runs; at time scale 1 a frame is 0.02 s, so "frames 50"
                // advances one second of game time.
                case "frames": Engine.Frames(words.Length > 1 ? int.Parse(words[1]) : 1); break;
                case "click": Find(words[1]).GetComponent<Button>().onClick.Invoke(); break;
                // Every word after the method name is joined back into one argument, so "call X
                // SetName Big Ares" passes "Big Ares".
                case "call": Call(Find(words[1]), words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null); break;
                case "set": Set(Find(words[1]), string.Join(" ", words.Skip(2))); break;
                case "move": Find(words[1]).transform.position = new Vector2(Number(words[2]), Number(words[3])); break;
                case "load": Engine.LoadScene(int.Parse(words[1])); break;
                default: return "unknown command: " + words[0];
            }
        }
        catch (Exception e)
        {
            // Reflection wraps what an invoked method throws, so the inner exception is shown to
            // give the script's own message; errors thrown inside frames are reported by the
            // engine instead.
            return "error: " + (e.InnerException ?? e).Message;
        }
        // A successful command answers with the whole state, so consecutive answers can be
        // compared line by line.
        return State();
    }

    /// <summary>The active scene's name, every active Text and every active Rigidbody2D.</summary>
    public static string State()
    {
        var state = new StringBuilder("scene: " + SceneManager.GetActiveScene().name);
        foreach (var obj in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            foreach (var text in obj.Components.OfType<Text>()) state.Append($"\n{obj.name}: {text.text}");
            foreach (var body in obj.Components.OfType<Rigidbody2D>())
                state.Append($"\n{obj.name}: {obj.transform.position} {body.velocity} {body.constraints}");
        }
        return state.ToString();
    }

    /// <summary>
    /// A null result becomes an exception so the error names the object that is missing or
    /// inactive.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>What an inspector event does: a public method of a script on the object, with at most one argument.</summary>
    static void Call(GameObject obj, string methodName, string argument)
    {
        // The first script wins whose public method of that name takes no parameters when there is
        // no argument, or exactly one when there is.
        var found = obj.Components.OfType<MonoBehaviour>()
            .Select(script => (script, method: script.GetType().GetMethod(methodName)))
            .FirstOrDefault(pair => pair.method != null && pair.method.GetParameters().Length == (argument == null ? 0 : 1));
        if (found.method == null) throw new ArgumentException($"no public {methodName} on {obj.name}");
        var parameters = found.method.GetParameters();
        // The text is converted to the parameter's type, so "2" becomes the int 2 for an int
        // parameter.
        var arguments = parameters.Length == 0 ? null
            : new[] { Convert.ChangeType(argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
        found.method.Invoke(found.script, arguments);
    }

    static void Set(GameObject obj, string value)
    {
        // Components are tried in the order Slider, InputField, Dropdown, and the first one found
        // gets the value; a dropdown takes an option index.
        if (obj.GetComponent<Slider>() is Slider slider) slider.value = Number(value);
        else if (obj.GetComponent<InputField>() is InputField field) field.text = value;
        else if (obj.GetComponent<Dropdown>() is Dropdown dropdown) dropdown.value = int.Parse(value);
        else throw new ArgumentException(obj.name + " has no Slider, InputField or Dropdown");
    }
}
