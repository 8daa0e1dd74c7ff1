// Stand-in for the Unity engine: UI components and events, holding only what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private UnityAction _calls;
        public void AddListener(UnityAction call) { _calls += call; }
        public void Invoke() { _calls?.Invoke(); }
    }

    public class UnityEvent<T0>
    {
        private UnityAction<T0> _calls;
        public void AddListener(UnityAction<T0> call) { _calls += call; }
        public void Invoke(T0 arg0) { _calls?.Invoke(arg0); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class Toggle : MonoBehaviour
    {
        private bool _isOn;
        private ToggleGroup _group;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        /// <summary>
        /// Setting a new group never takes the toggle out of its old one, unlike Unity, which
        /// removes it from the old group first.
        /// </summary>
        public ToggleGroup group { get => _group; set { _group = value; value?.toggles.Add(this); } }

        /// <summary>Turning a grouped toggle on turns the rest of its group off; a change raises onValueChanged.</summary>
        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                if (value && _group != null) foreach (var other in _group.toggles) if (other != this) other.isOn = false;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : MonoBehaviour
    {
        private float _value;
        public float minValue;
        public float maxValue = 1;

        /// <summary>Kept between minValue and maxValue.</summary>
        public float value { get => _value; set => _value = Math.Clamp(value, minValue, maxValue); }
    }
}
