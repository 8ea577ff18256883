// Engine stand-in (not Unity): the UI components the game uses, keeping their state only.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> calls = new List<Action>();
        public void AddListener(Action call) { calls.Add(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }
    public class UnityEvent<T>
    {
        readonly List<Action<T>> calls = new List<Action<T>>();
        public void AddListener(Action<T> call) { calls.Add(call); }
        public void RemoveAllListeners() { calls.Clear(); }
        public void Invoke(T arg) { foreach (var c in calls.ToArray()) c(arg); }
    }
}

namespace UnityEngine.UI
{
    public class UIBehaviour : MonoBehaviour { }
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public Material material;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
        /// <summary>
        /// Sets the alpha of color at once and ignores duration and ignoreTimeScale, unlike Unity,
        /// which fades the canvas renderer's alpha over time and leaves color unchanged.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color = new Color(color.r, color.g, color.b, alpha); }
    }
    public class MaskableGraphic : Graphic { }
    public class Text : MaskableGraphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
        public FontStyle fontStyle;
        public TextAnchor alignment;
        public bool supportRichText = true;
    }
    public class Image : MaskableGraphic
    {
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public float fillAmount = 1;
        public Type type;
        public bool preserveAspect;
        /// <summary>
        /// Takes the whole texture's pixel size, unlike Unity, which uses the sprite's rect scaled
        /// by pixels per unit.
        /// </summary>
        public void SetNativeSize() { if (sprite != null) rectTransform.sizeDelta = new Vector2(sprite.texture.width, sprite.texture.height); }
    }
    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
        public virtual void Select() { if (EventSystems.EventSystem.current != null) EventSystems.EventSystem.current.SetSelectedGameObject(gameObject); }
    }
    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
    public class Toggle : Selectable { public bool isOn; }
    public class Slider : Selectable
    {
        public class SliderEvent : Events.UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue, maxValue = 1;
        public bool wholeNumbers;
        float v;
        public float value
        {
            get { return v; }
            set
            {
                var n = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) n = Mathf.Round(n);
                if (n == v) return;
                v = n; onValueChanged.Invoke(n);
            }
        }
    }
    public class InputField : Selectable
    {
        public class SubmitEvent : Events.UnityEvent<string> { }
        public SubmitEvent onEndEdit = new SubmitEvent(), onValueChanged = new SubmitEvent();
        public string text = "";
        public Text textComponent;
        public Graphic placeholder;
        public Color caretColor = Color.black, selectionColor = Color.blue;
        public int characterLimit;
        public bool isFocused { get; private set; }
        public override void Select() { base.Select(); isFocused = true; }
        public void ActivateInputField() { isFocused = true; }
        public void DeactivateInputField() { isFocused = false; }
    }
    public class BaseMeshEffect : UIBehaviour { }
    public class Shadow : BaseMeshEffect { public Color effectColor = new Color(0, 0, 0, 0.5f); public Vector2 effectDistance = new Vector2(1, -1); }
    public class Outline : Shadow { }
}

namespace UnityEngine.EventSystems
{
    // The scene's EventSystem keeps the UI object last selected, by a click or by the keys.
    public class EventSystem : UI.UIBehaviour
    {
        public static EventSystem current { get; private set; }
        public GameObject currentSelectedGameObject { get; private set; }
        /// <summary>
        /// Only stores the object here, while Unity also sends deselect and select events to the
        /// old and new objects.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
        void OnEnable() { current = this; }
    }
}

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour { public RenderMode renderMode; public Camera worldCamera; public int sortingOrder; }
}
namespace UnityEngine.Apple.ReplayKit { public static class ReplayKit { public static bool APIAvailable { get { return false; } } } }
