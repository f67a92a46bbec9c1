// Stands in for Unity's UnityEngine.UI: a plain replacement with only the members that the game calls.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = string.Empty;
        public Color color { get; set; }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite { get; set; }
    }

    /// <summary>
    /// Unlike Unity's Button, this one has no onClick event or interactable state.
    /// </summary>
    public class Button : MonoBehaviour
    {
    }
}
