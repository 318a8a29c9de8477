// Stand-in for the Unity engine's UI kit (not the engine): labels, images and buttons that hold
// their state; the start taps a button through onClick.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void Invoke()
            {
                foreach (Action l in listeners)
                    try { l(); } catch (Exception e) { Debug.LogException(e); }
            }
        }
    }
}
