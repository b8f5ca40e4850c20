// Stand-in for Unity's UI (Image, Button, Slider, Canvas), TextMeshPro's text, the EventSystem
// (the host clicks a button by its object's name) and the post-processing stack's behaviour.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (var l in listeners.ToArray()) l(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Behaviour
    {
        float min, max = 1f, current;
        public float minValue { get => min; set { min = value; this.value = current; } }
        public float maxValue { get => max; set { max = value; this.value = current; } }
        public float value { get => current; set => current = Math.Max(min, Math.Min(max, value)); }
    }

    public class Canvas : Behaviour { }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.UI.Graphic
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public static class EventSystem
    {
        /// <summary>Host call: clicks the button on the active object of that name; false if none took the click.</summary>
        public static bool Click(string name)
        {
            var button = Engine.objects
                .Where(go => go.IsLive && go.name == name && go.activeInHierarchy)
                .Select(go => go.GetComponent<UI.Button>())
                .FirstOrDefault(b => b != null);
            if (button == null || !button.enabled || !button.interactable) return false;
            button.onClick.Invoke();
            return true;
        }
    }
}

namespace UnityEngine.PostProcessing
{
    public class PostProcessingBehaviour : Behaviour { }
}

namespace UnityEngine.Rendering
{
    /// <summary>Player.cs names this namespace in a using and calls nothing in it.</summary>
    public enum ShadowCastingMode { Off, On }
}
