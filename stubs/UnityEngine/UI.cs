// Stand-in for the game engine (UnityEngine.UI, .Events, .EventSystems), not the engine: UI
// components that hold their values; a button's onClick runs its listeners when the host invokes it.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class CanvasRenderer : Component
    {
        float alpha = 1;
        public float GetAlpha() { return alpha; }
        public void SetAlpha(float alpha) { this.alpha = alpha; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public abstract class UnityEventBase
    {
        internal readonly List<UnityAction> listeners = new List<UnityAction>();
        public void RemoveAllListeners() { listeners.Clear(); }
    }
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class PointerEventData : BaseEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface ISelectHandler { void OnSelect(BaseEventData eventData); }
    public class UIBehaviour : MonoBehaviour
    {
        public bool IsActive() { return enabled && gameObject.Live(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color { get; set; } = Color.white;
        internal override void OnAdded()
        {
            if (gameObject.GetComponent<RectTransform>() == null) gameObject.AddComponent<RectTransform>();
            if (gameObject.GetComponent<CanvasRenderer>() == null) gameObject.AddComponent<CanvasRenderer>();
        }
    }
    public class Image : Graphic
    {
        // Without its own material an image draws with the one default UI material, shared by all.
        static readonly Material defaultMaterial = new Material();
        Material own;
        public Sprite sprite { get; set; }
        public Material material { get { return own ?? defaultMaterial; } set { own = value; } }
    }
    public class Text : Graphic
    {
        public string text { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; } = 14;
        public int resizeTextMaxSize { get; set; } = 40;
        /// <summary>
        /// preferredWidth here is a plain estimate of half the font size per character, so 10
        /// characters at size 14 give 70. It uses no font or layout, unlike Unity, which measures
        /// the laid-out text with its font.
        /// </summary>
        public float preferredWidth { get { return (text ?? "").Length * fontSize * 0.5f; } }
    }
    public class Selectable : UIBehaviour
    {
        Image target;
        public bool interactable { get; set; } = true;
        public Image image { get { return target ?? GetComponent<Image>(); } set { target = value; } }
    }
    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
        public string name { get; }
        public int buildIndex { get; }
    }
    public static class SceneManager
    {
        internal static Scene active = new Scene("", -1);
        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; Host.pendingIndex = -1; }
        public static void LoadScene(int sceneBuildIndex) { Host.pendingIndex = sceneBuildIndex; Host.pendingScene = null; }
    }
}
