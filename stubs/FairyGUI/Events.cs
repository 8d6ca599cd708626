// Stand-in for FairyGUI (the UI library), written from this game's callers: events, the stage, drag and drop.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FairyGUI
{
    public delegate void EventCallback0();
    public delegate void EventCallback1(EventContext context);

    public class EventContext
    {
        internal bool m_defaultPrevented, m_propagationStopped;

        public object data { get; internal set; }

        public void PreventDefault() => m_defaultPrevented = true;
        public void StopPropagation() => m_propagationStopped = true;
    }

    // The handlers of one event of one object, called in the order they were added.
    public class EventListener
    {
        private readonly List<Delegate> m_callbacks = new List<Delegate>();

        public void Add(EventCallback0 callback) => m_callbacks.Add(callback);
        public void Add(EventCallback1 callback) => m_callbacks.Add(callback);
        public void Remove(EventCallback0 callback) => m_callbacks.Remove(callback);
        public void Clear() => m_callbacks.Clear();

        public void Set(EventCallback1 callback)
        {
            Clear();
            Add(callback);
        }

        // Runs the handlers with a context carrying the data; returns whether one of them prevented the default action.
        public bool Call(object data = null) => Dispatch(data).m_defaultPrevented;

        internal EventContext Dispatch(object data)
        {
            var context = new EventContext { data = data };
            foreach (var callback in m_callbacks.ToArray())
                if (callback is EventCallback1 c1)
                    c1(context);
                else
                    ((EventCallback0)callback)();
            return context;
        }
    }

    // The stage is driven by the Unity frame loop: it follows the screen size, tells the parts the mouse leaves and enters
    // (the part under it and its parents), runs the transitions and updates the components on stage.
    public static class Stage
    {
        internal static readonly List<Transition> s_playing = new List<Transition>();
        private static List<GObject> s_hovered = new List<GObject>();

        public static bool isTouchOnUI => GRoot.inst.touchTarget != null;

        internal static void Update()
        {
            var root = GRoot.inst;
            root.width = Screen.width;
            root.height = Screen.height;
            var hovered = new List<GObject>();
            for (var o = root.touchTarget; o != null && o != root; o = o.parent)
                hovered.Add(o);
            foreach (var o in s_hovered.Except(hovered).ToArray())
                o.onRollOut.Call();
            foreach (var o in hovered.Except(s_hovered).Reverse().ToArray())
                o.onRollOver.Call();
            s_hovered = hovered;
            foreach (var t in s_playing.ToArray())
                t.Advance(Time.deltaTime);
            root.UpdateTree();
        }
    }

    internal class StageEngine : MonoBehaviour
    {
        private void Update() => Stage.Update();
    }

    // Drags an agent (a loader showing the icon) above everything; when the drag ends, the object under the mouse and
    // then its parents get onDrop with the source data, until one stops the propagation.
    public class DragDropManager
    {
        private static DragDropManager s_inst;
        private object m_sourceData;

        public static DragDropManager inst => s_inst ??= new DragDropManager();
        public GLoader dragAgent { get; } = new GLoader { touchable = false };

        private DragDropManager()
        {
            dragAgent.onDragEnd.Add(OnDragEnd);
        }

        public void StartDrag(GObject source, string icon, object sourceData, int touchPointID = -1)
        {
            dragAgent.url = icon;
            m_sourceData = sourceData;
            GRoot.inst.AddChild(dragAgent);
        }

        private void OnDragEnd()
        {
            if (dragAgent.parent == null)
                return;
            var data = m_sourceData;
            m_sourceData = null;
            dragAgent.RemoveFromParent();
            for (var target = GRoot.inst.touchTarget; target != null; target = target.parent)
                if (target.onDrop.Dispatch(data).m_propagationStopped)
                    break;
        }
    }
}
