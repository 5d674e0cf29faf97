// Stand-in for the Unity engine: the UI (UnityEngine.UI, TextMeshPro, the EventSystem). Nothing is drawn:
// the controls keep their values, and a click is a call of the method that a button is wired to.
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    /// <summary>
    /// Controls keep their values as plain fields and draw nothing, and selection goes through the
    /// static EventSystem.current, which the most recently constructed EventSystem takes.
    /// </summary>
    public class Canvas : Behaviour { }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<System.Action> listeners = new List<System.Action>();
        public void AddListener(System.Action a) => listeners.Add(a);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (System.Action a in listeners.ToArray()) a(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        /// <summary>
        /// The body is empty here, whereas Unity resizes the RectTransform to the sprite's own
        /// pixel size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
    }

    public struct Navigation
    {
        public enum Mode { None = 0, Horizontal = 1, Vertical = 2, Automatic = 3, Explicit = 4 }
        public Mode mode;
        public Selectable selectOnUp, selectOnDown, selectOnLeft, selectOnRight;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Navigation navigation = new Navigation { mode = Navigation.Mode.Automatic };
        public void Select() => EventSystems.EventSystem.current?.SetSelectedGameObject(gameObject);
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public bool isOn;
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text;
            public OptionData(string text) => this.text = text;
        }
        public List<OptionData> options = new List<OptionData>();
        public int value;
        public void ClearOptions() => options.Clear();
        public void AddOptions(List<string> o) { foreach (string s in o) options.Add(new OptionData(s)); }
        /// <summary>
        /// The body is empty here, whereas Unity rewrites the caption to show the option at value.
        /// </summary>
        public void RefreshShownValue() { }
    }

    public class GraphicRaycaster : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; private set; }
        public EventSystem() => current = this;
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace TMPro
{
    using UnityEngine;

    public class TMP_TextInfo
    {
        public int characterCount;
    }

    public class TMP_Text : UnityEngine.UI.Graphic
    {
        string value = string.Empty;
        public int maxVisibleCharacters = 99999;
        public float fontSize = 36f;
        public string text { get => value; set => this.value = value ?? string.Empty; }
        /// <summary>What the text shows: its characters without the rich-text tags.</summary>
        public TMP_TextInfo textInfo => new TMP_TextInfo { characterCount = Regex.Replace(value, "<[^>]*>", string.Empty).Length };
    }

    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }

    public class TMP_InputField : UnityEngine.UI.Selectable
    {
        public string text = string.Empty;
    }
}
