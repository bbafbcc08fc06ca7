// The host's part: small builders the scenes use to create objects, UI and animation clips in code,
// as Unity would load them from the scene files.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Kit
    {
        public static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, string tag = null)
        {
            GameObject g = new GameObject(name);
            if (parent != null) g.transform.SetParent(parent, false);
            g.transform.localPosition = new Vector3(x, y, 0);
            if (tag != null) g.tag = tag;
            return g;
        }

        public static GameObject UI(string name, Transform parent = null, float x = 0, float y = 0)
        {
            GameObject g = new GameObject(name, typeof(RectTransform));
            if (parent != null) g.transform.SetParent(parent, false);
            g.transform.localPosition = new Vector3(x, y, 0);
            return g;
        }

        public static Button Button(string name, Transform parent, Action onClick, float x = 0, float y = 0)
        {
            GameObject g = UI(name, parent, x, y);
            g.AddComponent<Image>();
            Button b = g.AddComponent<Button>();
            if (onClick != null) b.onClick.AddListener(onClick);
            return b;
        }

        /// <summary>A button with a child "Text" holding its label.</summary>
        public static Button LabelledButton(string name, Transform parent, string label, Action onClick, float x = 0, float y = 0)
        {
            Button b = Button(name, parent, onClick, x, y);
            Text("Text", b.transform, label);
            return b;
        }

        public static Text Text(string name, Transform parent, string text = "", float x = 0, float y = 0)
        {
            Text t = UI(name, parent, x, y).AddComponent<Text>();
            t.text = text;
            return t;
        }

        public static Animator Animator(GameObject g) { return g.GetComponent<Animator>() ?? g.AddComponent<Animator>(); }

        public static Camera Camera(float x = 0, float y = 0, float size = 5)
        {
            GameObject g = Obj("Main Camera", null, x, y, "MainCamera");
            g.transform.localPosition = new Vector3(x, y, -10);
            Camera c = g.AddComponent<Camera>();
            c.orthographicSize = size;
            return c;
        }

        /// <summary>Puts a scroll rect's drag on g: it moves content and calls the script's drag start and end.</summary>
        public static void Drag(GameObject g, RectTransform content, Action begin, Action end)
        {
            ScrollDrag drag = g.AddComponent<ScrollDrag>();
            drag.content = content;
            drag.begin = begin;
            drag.end = end;
        }
    }

    /// <summary>
    /// A scroll rect and its event trigger: while the mouse or a finger is held, the content follows
    /// it across, after begin (pointer down) was called; letting go calls end (pointer up), and the
    /// script snaps the content.
    /// </summary>
    public class ScrollDrag : MonoBehaviour
    {
        public RectTransform content;
        public Action begin, end;
        bool dragging;
        float lastX;

        void Update()
        {
            bool held = Input.GetMouseButton(0) || Input.touchCount > 0;
            float x = Input.touchCount > 0 ? Input.GetTouch(0).position.x : Input.mousePosition.x;
            if (held && !dragging) { begin(); lastX = x; }
            else if (!held && dragging) end();
            dragging = held;
            if (!held) return;
            content.anchoredPosition += new Vector2(x - lastX, 0);
            lastX = x;
        }
    }
}
