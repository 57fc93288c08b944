// Stand-in for the Unity engine's UI and events (UnityEngine.UI, UnityEngine.Events): the values the
// scripts set and read; nothing is drawn. Not the real engine.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        float current;
        public Events.UnityEvent<float> onValueChanged = new Events.UnityEvent<float>();

        /// <summary>Fires onValueChanged when the value changes.</summary>
        public float value
        {
            get => current;
            set
            {
                if (current == value) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> call) => listeners.Add(call);

        public void Invoke(T arg)
        {
            foreach (var listener in listeners)
                listener(arg);
        }
    }
}
