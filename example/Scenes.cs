// The host's part: the list of scene layouts that the player registers.
public static partial class Scenes
{
    /// <summary>
    /// Registers the layout of every scene the scripts load, and of those that no load names.
    /// </summary>
    public static void RegisterAll()
    {
        RegisterFrontEnd();
        RegisterSpaceMain();
        RegisterEndScenes();
    }
}
