// Stand-in for FairyGUI (the UI library), written from this game's callers: components, controls, lists, the root.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    // A component keeps its children, controllers and transitions in index order (the order the bindings read them).
    public class GComponent : GObject
    {
        private readonly List<GObject> m_children = new List<GObject>();
        internal readonly List<Controller> controllers = new List<Controller>();
        internal readonly List<Transition> transitions = new List<Transition>();
        private Container m_container;
        private ScrollPane m_scrollPane;

        public int numChildren => m_children.Count;
        public Container container => m_container ??= new Container();
        public ScrollPane scrollPane => m_scrollPane ??= new ScrollPane();

        // Called once the object is created from its package item: the parts its description lists are added, then
        // the bindings of ConstructFromXML read them.
        public virtual void ConstructFromResource()
        {
            if (packageItem != null)
                UIPackage.MakeParts(this);
            ConstructFromXML(null);
        }

        // For the generated bindings to override.
        public virtual void ConstructFromXML(FairyGUI.Utils.XML xml) { }

        // Called every frame while the component is on stage.
        protected virtual void OnUpdate() { }

        internal void UpdateTree()
        {
            OnUpdate();
            foreach (var child in m_children.ToArray())
                if (child is GComponent c && c.m_onStage)
                    c.UpdateTree();
        }

        public GObject GetChildAt(int index) => index >= 0 && index < m_children.Count ? m_children[index]
            : throw new ArgumentOutOfRangeException(nameof(index), $"{GetType().Name} '{name}' has {m_children.Count} children, no child #{index}");

        public Controller GetControllerAt(int index) => index >= 0 && index < controllers.Count ? controllers[index]
            : throw new ArgumentOutOfRangeException(nameof(index), $"{GetType().Name} '{name}' has {controllers.Count} controllers, no controller #{index}");

        public Transition GetTransitionAt(int index) => index >= 0 && index < transitions.Count ? transitions[index]
            : throw new ArgumentOutOfRangeException(nameof(index), $"{GetType().Name} '{name}' has {transitions.Count} transitions, no transition #{index}");

        public GObject[] GetChildren() => m_children.ToArray();

        public GObject AddChild(GObject child) => AddChildAt(child, m_children.Count);

        public GObject AddChildAt(GObject child, int index)
        {
            if (child.parent == this)
                m_children.Remove(child);
            else
                child.RemoveFromParent();
            m_children.Insert(Math.Min(index, m_children.Count), child);
            child.parent = this;
            child.UpdateStage();
            return child;
        }

        public GObject RemoveChild(GObject child)
        {
            if (child.parent == this && m_children.Remove(child))
            {
                child.parent = null;
                child.UpdateStage();
            }
            return child;
        }

        public void RemoveChildren()
        {
            foreach (var child in m_children.ToArray())
                RemoveChild(child);
        }

        public override void Dispose()
        {
            foreach (var t in transitions)
                t.Stop(false, false);
            foreach (var child in m_children.ToArray())
                child.Dispose();
            base.Dispose();
        }
    }

    public class Controller
    {
        internal string name;
        // The parts shown only on one page of the controller, with that page.
        internal readonly List<(GObject part, int page)> displays = new List<(GObject part, int page)>();
        private int m_selectedIndex;

        // Page counts are not in the package descriptions: any index is kept. The parts shown only on a page follow it.
        public int selectedIndex
        {
            get => m_selectedIndex;
            set
            {
                m_selectedIndex = value;
                foreach (var (part, page) in displays)
                    part.visible = page == value;
            }
        }

        public void SetSelectedIndex(int value) => selectedIndex = value;
    }

    public class GButton : GComponent
    {
        private EventListener m_onChanged;

        public bool selected { get; set; }
        public string text { get; set; }
        public NAudioClip sound { get; set; }
        public EventListener onChanged => m_onChanged ??= new EventListener();

        // Acts as a click: the press effect is not drawn; with clickCall the click handlers run.
        public void FireClick(bool enableEffect, bool clickCall = false)
        {
            if (clickCall)
                onClick.Call();
        }
    }

    public class GLabel : GComponent
    {
        public string text { get; set; }
    }

    public class GProgressBar : GComponent
    {
        public double value { get; set; }
        public double max { get; set; } = 100;

        // Nothing is animated: the bar takes the value at once.
        public void TweenValue(double value, float duration) => this.value = value;
    }

    public class GSlider : GComponent
    {
        private EventListener m_onChanged;

        public double value { get; set; }
        public EventListener onChanged => m_onChanged ??= new EventListener();
    }

    public class GComboBox : GComponent
    {
        private EventListener m_onChanged;

        public string[] items { get; set; } = new string[0];
        public int selectedIndex { get; set; } = -1;
        public EventListener onChanged => m_onChanged ??= new EventListener();
    }

    public delegate void ListItemRenderer(int index, GObject item);

    public class GList : GComponent
    {
        private readonly GObjectPool m_pool = new GObjectPool(null);

        public string defaultItem { get; set; }
        public ListItemRenderer itemRenderer { get; set; }
        public int columnCount { get; set; }
        public int lineCount { get; set; }
        public int columnGap { get; set; }
        public int lineGap { get; set; }

        public GObject AddItemFromPool(string url = null)
        {
            var obj = m_pool.GetObject(url ?? defaultItem);
            return obj == null ? null : AddChild(obj);
        }

        public void RemoveChildToPool(GObject child)
        {
            RemoveChild(child);
            m_pool.ReturnObject(child);
        }

        public void RemoveChildrenToPool()
        {
            foreach (var child in GetChildren())
                RemoveChildToPool(child);
        }

        // Setting the count adds default items or removes the last ones, then renders every item.
        public int numItems
        {
            get => numChildren;
            set
            {
                while (numChildren > value)
                    RemoveChildToPool(GetChildAt(numChildren - 1));
                while (numChildren < value)
                    if (AddItemFromPool() == null)
                        break;
                for (int i = 0; i < numChildren; i++)
                    itemRenderer?.Invoke(i, GetChildAt(i));
            }
        }

        // The selected item is the first selected button among the items.
        public int selectedIndex
        {
            get => Array.FindIndex(GetChildren(), c => c is GButton b && b.selected);
            set
            {
                for (int i = 0; i < numChildren; i++)
                    if (GetChildAt(i) is GButton b)
                        b.selected = i == value;
            }
        }

        // The list takes the size of the box around its items.
        public void ResizeToFit()
        {
            float w = 0, h = 0;
            foreach (var c in GetChildren())
            {
                w = Mathf.Max(w, c.position.x + c.width);
                h = Mathf.Max(h, c.position.y + c.height);
            }
            width = w;
            height = h;
        }

        public void ScrollToView(int index) => scrollPane.SetPercY(numChildren > 1 ? (float)index / (numChildren - 1) : 0f, false);
    }

    // Scroll position as fractions of the scrollable range (0..1).
    public class ScrollPane
    {
        public float percX { get; set; }
        public float percY { get; set; }

        public void SetPercY(float value, bool ani) => percY = Mathf.Clamp01(value);
    }

    public class GRoot : GComponent
    {
        private static GRoot s_inst;

        // Created on first use, with the stage engine that updates the UI every frame.
        public static GRoot inst
        {
            get
            {
                if (s_inst == null)
                {
                    s_inst = new GRoot { width = Screen.width, height = Screen.height };
                    s_inst.UpdateStage();
                    new GameObject("Stage").AddComponent<StageEngine>();
                }
                return s_inst;
            }
        }

        // The part under the mouse, if any (the root, a plain component, is never a target itself).
        public GObject touchTarget => HitTest(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
    }

    // Keeps returned objects by resource URL and hands them out again before creating new ones.
    public class GObjectPool
    {
        private readonly Dictionary<string, Queue<GObject>> m_pool = new Dictionary<string, Queue<GObject>>();

        public GObjectPool(Transform manager) { }

        public GObject GetObject(string url)
        {
            if (url == null)
                return null;
            return m_pool.TryGetValue(url, out var q) && q.Count > 0 ? q.Dequeue() : UIPackage.CreateObjectFromURL(url);
        }

        public void ReturnObject(GObject obj)
        {
            if (obj.resourceURL == null)
                return;
            if (!m_pool.TryGetValue(obj.resourceURL, out var q))
                m_pool[obj.resourceURL] = q = new Queue<GObject>();
            q.Enqueue(obj);
        }
    }
}
