// What the three test classes share: the running game's DataController and scene, a component or a label by its object's name, and typed lines played in order.
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Game
{
    public static DataController Data => GameObject.Find("DataController").GetComponent<DataController>();

    public static string Scene => SceneManager.GetActiveScene().name;

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static string Label(string name) => Get<TMP_Text>(name).text;

    public static void Run(Player player, params string[] lines)
    {
        foreach (string line in lines)
        {
            player.Execute(line);
        }
    }
}
