// Stand-in for the engine's UnityEngine.UI and UnityEngine.SceneManagement namespaces: only what src/ calls.
// Nothing is drawn; the start prints what the texts and sliders hold.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The engine's loop (Engine.Frame) replaces the scene's objects by those of the scene's builder.</summary>
    public static class SceneManager
    {
        /// <summary>Loads on the next frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneLoad = new AsyncOperation { scene = sceneBuildIndex, progress = 0.9f };

        /// <summary>progress rises over several frames to 0.9, then the scene loads and isDone turns true.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.sceneLoad = new AsyncOperation { scene = sceneBuildIndex };
    }
}
