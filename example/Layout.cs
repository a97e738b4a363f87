// The host's part: the small builders that the scene layouts use to create their objects.
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// A new object named name, under parent when one is given.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        return go;
    }

    /// <summary>
    /// A new object named name, under parent, holding a T; the component is added once the object is placed.
    /// </summary>
    static T Obj<T>(string name, Transform parent = null) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// The root of a prefab: an asset outside the scene, which only Instantiate brings in.
    /// </summary>
    static GameObject PrefabRoot(string name)
    {
        return EngineHost.Prefab(new GameObject(name));
    }

    /// <summary>
    /// A button named name, under parent, calling onClick when pressed.
    /// </summary>
    static Button Btn(string name, Transform parent, UnityAction onClick)
    {
        Button button = Obj<Button>(name, parent);
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    /// <summary>
    /// A blank audio clip of the given length, standing for the scene's sound.
    /// </summary>
    static AudioClip Clip(string name, float seconds = 1f)
    {
        return AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);
    }

    /// <summary>
    /// A blank sprite, standing for the scene's art.
    /// </summary>
    static Sprite Blank(string name = "blank")
    {
        return new Sprite { name = name };
    }

    /// <summary>
    /// A new object named name, under parent, left inactive so that its components can be wired
    /// before their Awake and OnEnable, as the scene's saved values are.
    /// </summary>
    static GameObject Inactive(string name, Transform parent = null)
    {
        GameObject go = Obj(name, parent);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// A new inactive object holding a T, so that its fields are wired before its Awake and
    /// OnEnable run, as a scene's saved values are; Wake activates it.
    /// </summary>
    static T Held<T>(string name, Transform parent = null) where T : Component
    {
        return Inactive(name, parent).AddComponent<T>();
    }

    static void Wake(params Component[] components)
    {
        foreach (Component component in components)
        {
            component.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// A text under parent, named name, showing text.
    /// </summary>
    static TextMeshProUGUI Label(string name, Transform parent, string text = "")
    {
        TextMeshProUGUI label = Obj<TextMeshProUGUI>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// The full-screen SceneFader overlay, clear until a fade takes it to black.
    /// </summary>
    static SceneFader Fader()
    {
        Image overlay = Obj<Image>("FadeOverlay");
        overlay.color = new Color(0f, 0f, 0f, 0f);
        SceneFader fader = overlay.gameObject.AddComponent<SceneFader>();
        fader.fadeOutUIImage = overlay;
        return fader;
    }
}
