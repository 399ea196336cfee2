// Stand-in for Unity's UI; SceneManagement is only there so that MainMenu's using resolves.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
