// Stand-in for FairyGUI (the UI library), written from this game's callers: GObject and the primitive kinds.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace FairyGUI
{
    // A node of the UI tree. Nothing is drawn: properties keep their values, coordinates are computed from them.
    public class GObject
    {
        private Vector3 m_position;
        private Vector2 m_scale = Vector2.one, m_pivot;
        private bool m_pivotAsAnchor, m_visible = true;
        internal bool m_onStage;
        internal PackageItem packageItem;
        private EventListener m_onClick, m_onRightClick, m_onRollOver, m_onRollOut, m_onAddedToStage, m_onRemovedFromStage,
            m_onDragStart, m_onDragMove, m_onDragEnd, m_onDrop;

        public string name { get; set; } = "";
        public object data { get; set; }
        public GComponent parent { get; internal set; }
        public float width { get; set; }
        public float height { get; set; }
        public int initWidth { get; internal set; }
        public int initHeight { get; internal set; }
        public float rotation { get; set; }
        public bool touchable { get; set; } = true;
        public bool enabled { get; set; } = true;
        public bool draggable { get; set; }
        public IFilter filter { get; set; }
        public GButton asButton => this as GButton;
        internal string resourceURL => packageItem?.url;

        public Vector3 position { get => m_position; set => m_position = value; }
        public Vector2 scale { get => m_scale; set => m_scale = value; }
        public float scaleX { get => m_scale.x; set => m_scale.x = value; }
        public float scaleY { get => m_scale.y; set => m_scale.y = value; }

        public bool visible
        {
            get => m_visible;
            set
            {
                m_visible = value;
                UpdateStage();
            }
        }

        public EventListener onClick => m_onClick ??= new EventListener();
        public EventListener onRightClick => m_onRightClick ??= new EventListener();
        public EventListener onRollOver => m_onRollOver ??= new EventListener();
        public EventListener onRollOut => m_onRollOut ??= new EventListener();
        public EventListener onAddedToStage => m_onAddedToStage ??= new EventListener();
        public EventListener onRemovedFromStage => m_onRemovedFromStage ??= new EventListener();
        public EventListener onDragStart => m_onDragStart ??= new EventListener();
        public EventListener onDragMove => m_onDragMove ??= new EventListener();
        public EventListener onDragEnd => m_onDragEnd ??= new EventListener();
        public EventListener onDrop => m_onDrop ??= new EventListener();

        public void SetPosition(float x, float y, float z) => m_position = new Vector3(x, y, z);
        public void SetScale(float x, float y) => m_scale = new Vector2(x, y);

        // The pivot is relative to the size; scale and rotation turn around it; as an anchor, position places the pivot.
        public void SetPivot(float x, float y, bool asAnchor = false)
        {
            m_pivot = new Vector2(x, y);
            m_pivotAsAnchor = asAnchor;
        }

        public void MakeFullScreen()
        {
            width = GRoot.inst.width;
            height = GRoot.inst.height;
        }

        public void RemoveFromParent() => parent?.RemoveChild(this);

        public virtual void Dispose() => RemoveFromParent();

        // Point in this object's space -> its parent's space (y grows downwards, rotation in degrees clockwise).
        private Vector2 LocalToParent(Vector2 p)
        {
            var pv = new Vector2(m_pivot.x * width, m_pivot.y * height);
            var d = new Vector2((p.x - pv.x) * m_scale.x, (p.y - pv.y) * m_scale.y);
            float r = rotation * Mathf.Deg2Rad, c = Mathf.Cos(r), s = Mathf.Sin(r);
            var o = m_pivotAsAnchor ? Vector2.zero : pv;
            return new Vector2(m_position.x + o.x + d.x * c - d.y * s, m_position.y + o.y + d.x * s + d.y * c);
        }

        private Vector2 ParentToLocal(Vector2 p)
        {
            var pv = new Vector2(m_pivot.x * width, m_pivot.y * height);
            var o = m_pivotAsAnchor ? Vector2.zero : pv;
            float x = p.x - m_position.x - o.x, y = p.y - m_position.y - o.y;
            float r = rotation * Mathf.Deg2Rad, c = Mathf.Cos(r), s = Mathf.Sin(r);
            return new Vector2((x * c + y * s) / m_scale.x + pv.x, (-x * s + y * c) / m_scale.y + pv.y);
        }

        // Global space is the root's (stage) space.
        private Vector2 LocalToGlobal(Vector2 p)
        {
            for (var o = this; o != null && !(o is GRoot); o = o.parent)
                p = o.LocalToParent(p);
            return p;
        }

        public Vector2 GlobalToLocal(Vector2 p)
        {
            if (parent != null)
                p = parent.GlobalToLocal(p);
            return this is GRoot ? p : ParentToLocal(p);
        }

        public Vector2 LocalToRoot(Vector2 p, GRoot root) => LocalToGlobal(p);
        public Vector2 TransformPoint(Vector2 p, GObject targetSpace) => targetSpace.GlobalToLocal(LocalToGlobal(p));

        // An object is on stage when it and all its parents up to GRoot are visible; the stage events fire on changes.
        internal void UpdateStage()
        {
            bool now = this is GRoot || m_visible && parent != null && parent.m_onStage;
            if (now != m_onStage)
            {
                m_onStage = now;
                (now ? m_onAddedToStage : m_onRemovedFromStage)?.Call();
            }
            if (this is GComponent c)
                foreach (var child in c.GetChildren())
                    child.UpdateStage();
        }

        // The visible, touchable part under the global point, if any: a primitive (image, graph, text, loader...) is hit
        // inside its box; a control (button, label, bar, slider, combo box) is one piece, hit inside its box or where one
        // of its parts is; a plain component (a container, a list) only through its children.
        internal GObject HitTest(Vector2 global)
        {
            if (!m_visible || !touchable)
                return null;
            bool control = this is GButton || this is GLabel || this is GProgressBar || this is GSlider || this is GComboBox;
            if (this is GComponent c)
            {
                for (int i = c.numChildren - 1; i >= 0; i--)
                    if (c.GetChildAt(i).HitTest(global) is GObject hit)
                        return control ? this : hit;
                if (!control)
                    return null;
            }
            var p = GlobalToLocal(global);
            return p.x >= 0 && p.y >= 0 && p.x < width && p.y < height ? this : null;
        }
    }

    public class GImage : GObject
    {
        public Color color { get; set; } = Color.white;
        public float fillAmount { get; set; } = 1f;
    }

    public class GGraph : GObject
    {
        public Color color { get; set; } = Color.white;
    }

    public class GMovieClip : GObject
    {
    }

    public class GLoader : GObject
    {
        public string url { get; set; }
        public NTexture texture { get; set; }
    }

    public class GTextField : GObject
    {
        private static readonly Regex s_template = new Regex(@"\{(\w+)(=([^}]*))?\}");
        private string m_text = "", m_shown = "";
        private Dictionary<string, string> m_vars;

        public Color color { get; set; } = Color.black;
        public TextFormat textFormat { get; set; } = new TextFormat();

        // The shown text: template {name=default} parts take the values flushed by SetVar/FlushVars.
        public string text
        {
            get => m_shown;
            set
            {
                m_text = value ?? "";
                FlushVars();
            }
        }

        public GTextField SetVar(string name, string value)
        {
            (m_vars ??= new Dictionary<string, string>())[name] = value;
            return this;
        }

        public void FlushVars() => m_shown = m_vars == null ? m_text : s_template.Replace(m_text,
            m => m_vars.TryGetValue(m.Groups[1].Value, out var v) ? v : m.Groups[2].Success ? m.Groups[3].Value : m.Value);
    }

    public class GRichTextField : GTextField
    {
    }

    public class GTextInput : GTextField
    {
    }

    public class TextFormat
    {
        public string font;
    }

    // Placeholders for what would be drawn or played.
    public class NTexture
    {
        public NTexture(Texture texture) { nativeTexture = texture; }

        public Texture nativeTexture { get; }
    }

    public class NAudioClip
    {
    }

    public interface IFilter
    {
    }

    public class BlurFilter : IFilter
    {
        public float blurSize { get; set; } = 1f;
    }

    // The display side of a component; only its Unity transform is asked for (as a parent for pooled objects).
    public class Container
    {
        private GameObject m_gameObject;

        public Transform cachedTransform => (m_gameObject ??= new GameObject("Container")).transform;
    }
}
