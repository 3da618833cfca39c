// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): loads by name or build index.

namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
    public string name;
}

// A load takes effect at the end of the frame.
public static class SceneManager
{
    public static void LoadScene(string name) => Engine.Load(Engine.scenes.FindIndex(s => s.name == name));

    public static void LoadScene(int index) => Engine.Load(index);

    public static Scene GetActiveScene() => new Scene { buildIndex = Engine.scene, name = Engine.scenes[Engine.scene].name };
}
