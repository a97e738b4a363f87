// The host's part: the player that loads the first scene and turns typed commands into the player's input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player
{
    readonly TextWriter output;
    readonly string prefsPath;

    public Player(TextWriter output, string prefsPath)
    {
        this.output = output;
        this.prefsPath = prefsPath;
    }

    /// <summary>
    /// Starts the player as a build does: every state new, the saved prefs read, the first scene loaded.
    /// </summary>
    public void Start()
    {
        EngineHost.Reset();
        EngineHost.PrefsPath = prefsPath;
        EngineHost.SceneLoaded += name => output.WriteLine("[" + name + "]");
        Scenes.RegisterAll();
        SceneManager.LoadScene("Startup");
        // The first frame lays out Startup; in the second its scripts start.
        EngineHost.Frame();
        EngineHost.Frame();
    }

    /// <summary>
    /// Runs one command of the guide's table; false once the player ends.
    /// </summary>
    public bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        string value;
        GameObject target;
        switch (words.Length == 0 ? "" : words[0])
        {
            case "":
                break;
            case "wait":
                EngineHost.Run(Number(rest));
                break;
            case "key":
                EngineHost.PressKey(rest == "" ? KeyCode.Space : Enum.Parse<KeyCode>(rest, true));
                EngineHost.Frame();
                break;
            case "click":
                EngineHost.Frame(() => Click(rest));
                break;
            case "set":
                target = Named(rest, out value);
                EngineHost.Frame(() => Set(target, value));
                break;
            case "axis":
                EngineHost.SetAxis(rest.Substring(0, rest.LastIndexOf(' ')), Number(rest.Substring(rest.LastIndexOf(' ') + 1)));
                break;
            case "mouse":
                string[] point = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                EngineHost.MousePosition = new Vector3(Number(point[0]), Number(point[1]), 0f);
                break;
            case "touch":
                target = Named(rest, out value);
                GameObject other = GameObject.Find(value);
                if (target == null || other == null)
                {
                    output.WriteLine("no such active objects: " + rest);
                    break;
                }
                EngineHost.Frame(() => EngineHost.Contact(target, other));
                break;
            case "load":
                SceneManager.LoadScene(rest);
                EngineHost.Frame();
                break;
            case "show":
                output.Write(Show());
                break;
            case "quit":
                return false;
            default:
                output.WriteLine("unknown command: " + words[0]);
                break;
        }
        return !EngineHost.QuitRequested;
    }

    /// <summary>
    /// The scene's name, each active text with its object's name, and each button that can be clicked.
    /// </summary>
    public string Show()
    {
        StringBuilder text = new StringBuilder("scene " + SceneManager.GetActiveScene().name + Environment.NewLine);
        foreach (Text label in UnityEngine.Object.FindObjectsOfType<Text>().Where(label => label.enabled))
        {
            text.AppendLine("  " + label.name + ": " + label.text);
        }
        foreach (TMP_Text label in UnityEngine.Object.FindObjectsOfType<TMP_Text>().Where(label => label.enabled))
        {
            text.AppendLine("  " + label.name + ": " + label.text);
        }
        foreach (TMP_InputField input in UnityEngine.Object.FindObjectsOfType<TMP_InputField>())
        {
            text.AppendLine("  " + input.name + ": " + input.text);
        }
        IEnumerable<Button> buttons = UnityEngine.Object.FindObjectsOfType<Button>().Where(button => button.enabled && button.interactable);
        text.AppendLine("  buttons: " + string.Join(", ", buttons.Select(button => button.name)));
        return text.ToString();
    }

    /// <summary>
    /// A left click on the board, or the event system selecting the named object and pressing its button.
    /// </summary>
    void Click(string name)
    {
        if (name == "")
        {
            // A click on the board, away from the UI, leaves no object selected.
            if (EventSystem.current != null)
            {
                EventSystem.current.SetSelectedGameObject(null);
            }
            EngineHost.PressMouse(0);
            return;
        }
        GameObject target = GameObject.Find(name);
        if (target == null)
        {
            output.WriteLine("no active object " + name);
            return;
        }
        if (EventSystem.current != null)
        {
            EventSystem.current.SetSelectedGameObject(target);
        }
        Button button = target.GetComponent<Button>();
        if (button != null && button.enabled && button.interactable)
        {
            button.onClick.Invoke();
        }
    }

    /// <summary>
    /// Sets the value of the named slider, dropdown, toggle or input field, which raises its change event.
    /// </summary>
    void Set(GameObject target, string value)
    {
        if (target == null)
        {
            output.WriteLine("no such active object");
        }
        else if (target.GetComponent<Slider>() != null)
        {
            target.GetComponent<Slider>().value = Number(value);
        }
        else if (target.GetComponent<TMP_Dropdown>() != null)
        {
            target.GetComponent<TMP_Dropdown>().value = (int)Number(value);
        }
        else if (target.GetComponent<Toggle>() != null)
        {
            target.GetComponent<Toggle>().isOn = bool.Parse(value);
        }
        else if (target.GetComponent<TMP_InputField>() != null)
        {
            target.GetComponent<TMP_InputField>().text = value;
        }
    }

    /// <summary>
    /// The active object named by the shortest start of text that names one (names may hold spaces); the rest is the value.
    /// </summary>
    GameObject Named(string text, out string value)
    {
        for (int end = text.IndexOf(' '); end >= 0; end = text.IndexOf(' ', end + 1))
        {
            GameObject found = GameObject.Find(text.Substring(0, end));
            if (found != null)
            {
                value = text.Substring(end + 1);
                return found;
            }
        }
        value = "";
        return GameObject.Find(text);
    }

    static float Number(string value)
    {
        return float.Parse(value, CultureInfo.InvariantCulture);
    }
}
