// Stand-in for Unity's UI: UnityEngine.UI Graphic, Text, Image, Selectable, Button; UnityEngine.Events
// UnityEvent; UnityEngine.EventSystems EventSystem; the TextAnchor enum. Nothing is drawn; a Text's
// change on an active object is written to EngineLoop.Output as "[ObjectName] text".
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    // On Instantiate, a listener that is a method of an object in the cloned hierarchy
    // (AddListener(script.Method)) is moved to that object's clone.
    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        // Each listener's exception is logged, as when Unity's event system calls them.
        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
            {
                try { call(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        internal UnityEvent Clone(Func<object, object> remap)
        {
            var copy = (UnityEvent)Activator.CreateInstance(GetType());
            foreach (UnityAction call in calls)
            {
                object target = remap(call.Target);
                copy.calls.Add(ReferenceEquals(target, call.Target) ? call
                    : (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method));
            }
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        [NonSerialized] float fadeFrom, fadeTo, fadeTime, fadeDuration;
        [NonSerialized] bool fading, fadeUnscaled;

        public RectTransform rectTransform { get { return transform as RectTransform; } }

        // Plain: moves color.a to alpha over duration seconds (at once when duration is 0).
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            fading = duration > 0f;
            if (!fading) { color.a = alpha; return; }
            fadeFrom = color.a; fadeTo = alpha; fadeTime = 0f; fadeDuration = duration; fadeUnscaled = ignoreTimeScale;
        }

        void Update()
        {
            if (!fading) return;
            fadeTime += fadeUnscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            float k = Math.Min(1f, fadeTime / fadeDuration);
            color.a = fadeFrom + (fadeTo - fadeFrom) * k;
            fading = k < 1f;
        }
    }

    public class Text : Graphic
    {
        string m_Text = "";
        public Font font;
        public int fontSize = 14;
        public TextAnchor alignment;

        public string text
        {
            get { return m_Text; }
            set
            {
                value = value ?? "";
                if (value == m_Text) return;
                m_Text = value;
                if (!destroyed && !go.isAsset && go.ActiveInHierarchy) EngineLoop.Emit("[" + go.RawName + "] " + value);
            }
        }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        // For the host's "click": onClick.Invoke() (when interactable and active).
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.EventSystems
{
    // Put one in the scene: current is the enabled one.
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }
        [NonSerialized] GameObject selected;

        public void SetSelectedGameObject(GameObject selected) { this.selected = selected; }

        void OnEnable() { current = this; }
        void OnDisable() { if (ReferenceEquals(current, this)) current = null; }
    }
}
