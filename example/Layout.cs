// The host's part: the small builders that the scene layouts use to create their objects.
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
}
