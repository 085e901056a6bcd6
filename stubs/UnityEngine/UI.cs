// Stand-in for the Unity engine: its UI components, scene loading and the event system's namespace.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        /// <summary>
        /// Unity returns the target graphic as an Image; this stub takes the first Image.
        /// </summary>
        public Image image => GetComponent<Image>();
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame, as in Unity.
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
    }
}

namespace UnityEngine.EventSystems
{
    // insertNameScript imports this namespace and uses nothing from it.
    internal static class EventSystem { }
}
