//stand-in for Unity: UI text and scene loading
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        //the current scene's objects go, and the host's builder for that name makes the new one
        public static void LoadScene(string sceneName)
        {
            // Loads at once, unlike Unity, which loads next frame.
            Engine.objects.ForEach(o => o.destroyed = true);
            Engine.pending.Clear();
            Engine.scene = sceneName;
            Engine.scenes[sceneName]();
        }
    }
}
