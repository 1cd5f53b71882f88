// Stand-in for Unity's UI module (UnityEngine.UI) and for the two namespaces the scripts only name
// in a using (UnityEngine.SceneManagement, UnityEngine.EventSystems). Nothing is drawn: each
// component holds what the scripts set.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Scenes are loaded through Application.LoadLevel; this type only lets the using compile.</summary>
    public static class SceneManager
    {
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Clicks come from the host; this type only lets the using compile.</summary>
    public class EventSystem
    {
    }
}
