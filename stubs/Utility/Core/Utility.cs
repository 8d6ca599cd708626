// Replacement of the in-house Utility framework (not available), written from this game's callers: root helpers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Utility
{
    // One behaviour of its type: the first one created, or a new GameObject holding one when Inst is read before.
    public class SingletonBehaviour<T> : MonoBehaviour where T : SingletonBehaviour<T>
    {
        private static T s_inst;

        protected SingletonBehaviour()
        {
            if (!s_inst)
                s_inst = (T)this;
        }

        public static T Inst => s_inst ? s_inst : new GameObject(typeof(T).Name).AddComponent<T>();
    }

    // Follows the right mouse button: a short press reports RightButton_Click in the frame it is released (unless the
    // camera was operated meanwhile), a press held longer reports RightButton_LongPress.
    public class MouseClickManager : SingletonBehaviour<MouseClickManager>
    {
        public enum MouseRightBtnStates
        {
            None,
            RightButton_Click,
            RightButton_LongPress
        }

        public enum MouseStates
        {
            Default,
            CameraOperation
        }

        private const float LongPressTime = 0.3f;

        private float m_pressTime;
        private bool m_operated;

        // When set, mouse input acts on the scene even over the UI.
        public bool ignoreUi;

        public MouseRightBtnStates MouseRightBtnState { get; private set; }

        public MouseStates MouseState { get; private set; }

        public void SetMouseState(MouseStates state)
        {
            MouseState = state;
            m_operated |= state == MouseStates.CameraOperation;
        }

        private void Update()
        {
            if (Input.GetMouseButton(1))
            {
                m_pressTime += Time.unscaledDeltaTime;
                MouseRightBtnState = m_pressTime >= LongPressTime ? MouseRightBtnStates.RightButton_LongPress : MouseRightBtnStates.None;
                return;
            }
            var clicked = m_pressTime > 0f && m_pressTime < LongPressTime && !m_operated;
            MouseRightBtnState = clicked ? MouseRightBtnStates.RightButton_Click : MouseRightBtnStates.None;
            m_pressTime = 0f;
            m_operated = false;
        }
    }

    public enum ResetTypes
    {
        Default,
        SetDefault,
        SetNull,
        RemainLast,
        LogicReset,
        SharedObject,
        ReleaseReference,
        Event,
        JustClear,
        Custom
    }

    // Marks a field or property that ResetUtility sets back: to the given value, else (Default, Event) an IReset value is
    // reset and a collection cleared in place, anything else becomes default/null; SetDefault, SetNull, LogicReset,
    // SharedObject, ReleaseReference and JustClear only drop the value to default/null; RemainLast and Custom keep it.
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ResetAttribute : Attribute
    {
        public ResetAttribute(ResetTypes type = ResetTypes.Default)
        {
            Type = type;
        }

        public ResetAttribute(object value)
        {
            Value = value;
            HasValue = true;
        }

        public ResetTypes Type { get; }

        public object Value { get; }

        public bool HasValue { get; }
    }

    // Marks a reference to another object, set to null on reset.
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ResetRefAttribute : Attribute
    {
    }

    public interface IReset
    {
        void Reset();
    }

    public static class ResetUtility
    {
        private static readonly Dictionary<Type, List<(MemberInfo member, Type type, ResetAttribute reset)>> s_members =
            new Dictionary<Type, List<(MemberInfo, Type, ResetAttribute)>>();

        // Sets the object's [Reset] and [ResetRef] members back (see ResetAttribute); those given a value last.
        public static void Reset(object obj)
        {
            Reset(obj, false);
            Reset(obj, true);
        }

        // Sets the object's [Reset(value)] members to their values: what a new object of a pool starts with.
        public static void SetValues(object obj) => Reset(obj, true);

        private static void Reset(object obj, bool values)
        {
            foreach (var (member, type, reset) in Members(obj.GetType()))
            {
                var field = member as FieldInfo;
                var property = member as PropertyInfo;
                object value = null;
                if (values != (reset != null && reset.HasValue))
                    continue;
                if (reset != null)
                {
                    if (reset.Type == ResetTypes.RemainLast || reset.Type == ResetTypes.Custom)
                        continue;
                    if (reset.HasValue)
                        value = reset.Value == null || type.IsInstanceOfType(reset.Value) ? reset.Value : Convert.ChangeType(reset.Value, type);
                    else if (reset.Type == ResetTypes.Default || reset.Type == ResetTypes.Event)
                    {
                        var current = field != null ? field.GetValue(obj) : property.GetValue(obj);
                        if (current is IReset resettable)
                        {
                            resettable.Reset();
                            continue;
                        }
                        var clear = current is IEnumerable && !(current is string) ? current.GetType().GetMethod("Clear", Type.EmptyTypes) : null;
                        if (clear != null)
                        {
                            clear.Invoke(current, null);
                            continue;
                        }
                    }
                }
                if (value == null && type.IsValueType)
                    value = Activator.CreateInstance(type);
                if (field != null)
                    field.SetValue(obj, value);
                else
                    property.GetSetMethod(true)?.Invoke(obj, new[] { value });
            }
        }

        private static List<(MemberInfo, Type, ResetAttribute)> Members(Type type)
        {
            if (s_members.TryGetValue(type, out var members))
                return members;
            members = new List<(MemberInfo, Type, ResetAttribute)>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; t != null; t = t.BaseType)
            {
                foreach (var member in t.GetMembers(flags))
                {
                    var memberType = (member as FieldInfo)?.FieldType ?? (member as PropertyInfo)?.PropertyType;
                    if (memberType == null || member is PropertyInfo p && p.GetIndexParameters().Length > 0)
                        continue;
                    if (member.GetCustomAttribute<ResetAttribute>(true) is ResetAttribute reset)
                        members.Add((member, memberType, reset));
                    else if (member.IsDefined(typeof(ResetRefAttribute), true))
                        members.Add((member, memberType, null));
                }
            }
            return s_members[type] = members;
        }
    }

    // An item an inventory can hold, filed under its key.
    public interface IInventoryItem<TKey>
    {
        TKey GetKey();

        bool IsValid { get; }
    }

    // Items pushed under a key with a priority; FirstItem is the one with the highest priority (the latest pushed among
    // equals). The callback set with SetOnFirstItemChange is told (old, new) whenever FirstItem changes.
    public class PriorityDictionary<T>
    {
        private readonly List<(object key, T item, int priority, Action onRemove)> m_entries = new List<(object, T, int, Action)>();
        private Action<T, T> m_onFirstItemChange;

        public T FirstItem => m_entries.Count > 0 ? m_entries[0].item : default;

        public void SetOnFirstItemChange(Action<T, T> onChange) => m_onFirstItemChange = onChange;

        // Adds (or replaces) the item of the key; onRemove is called when it leaves.
        public void Add(object key, T item, int priority, Action onRemove = null)
        {
            var first = FirstItem;
            var old = m_entries.FindIndex(e => Equals(e.key, key));
            if (old >= 0)
            {
                var removed = m_entries[old];
                m_entries.RemoveAt(old);
                removed.onRemove?.Invoke();
            }
            var index = m_entries.FindIndex(e => e.priority <= priority);
            m_entries.Insert(index < 0 ? m_entries.Count : index, (key, item, priority, onRemove));
            Notify(first);
        }

        public void Remove(object key)
        {
            var index = m_entries.FindIndex(e => Equals(e.key, key));
            if (index < 0)
                return;
            var first = FirstItem;
            var removed = m_entries[index];
            m_entries.RemoveAt(index);
            removed.onRemove?.Invoke();
            Notify(first);
        }

        public void Clear()
        {
            var first = FirstItem;
            var removed = m_entries.ToArray();
            m_entries.Clear();
            foreach (var entry in removed)
                entry.onRemove?.Invoke();
            Notify(first);
        }

        private void Notify(T oldFirst)
        {
            if (!EqualityComparer<T>.Default.Equals(oldFirst, FirstItem))
                m_onFirstItemChange?.Invoke(oldFirst, FirstItem);
        }
    }

    public enum ClampTypes
    {
        Default,
        Clamp,
        Keep,
        Loop
    }

    public enum RoundTypes
    {
        Floor
    }

    public static class NumberEX
    {
        // Keeps the value within [min, max] (a missing bound is not applied); Loop wraps it into [min, max) instead.
        public static int Clamp(this int value, int? min = null, int? max = null, ClampTypes type = ClampTypes.Default)
        {
            if (type == ClampTypes.Loop && min.HasValue && max.HasValue)
            {
                var range = max.Value - min.Value;
                return range <= 0 ? min.Value : ((value - min.Value) % range + range) % range + min.Value;
            }
            if (max.HasValue && value > max.Value)
                value = max.Value;
            return min.HasValue && value < min.Value ? min.Value : value;
        }

        public static float Clamp(this float value, float? min = null, float? max = null, ClampTypes type = ClampTypes.Default)
        {
            if (type == ClampTypes.Loop && min.HasValue && max.HasValue)
            {
                var range = max.Value - min.Value;
                return range <= 0f ? min.Value : ((value - min.Value) % range + range) % range + min.Value;
            }
            if (max.HasValue && value > max.Value)
                value = max.Value;
            return min.HasValue && value < min.Value ? min.Value : value;
        }

        public static int RoundToInt(this float value) => (int)Math.Round(value);

        public static bool FloatEqual(this float a, float b) => Math.Abs(a - b) < 1e-5f;

        // Maps the value from [fromMin, fromMax] to [toMin, toMax], rounded as asked.
        public static int Remap(this int value, int fromMin, int fromMax, int toMin, int toMax, RoundTypes round)
        {
            if (fromMax == fromMin)
                return toMin;
            var mapped = toMin + (value - fromMin) * (double)(toMax - toMin) / (fromMax - fromMin);
            return (int)Math.Floor(mapped);
        }

        public static bool IsEven(this int value) => value % 2 == 0;

        public static bool IsOdd(this int value) => value % 2 != 0;

        public static bool IsPrime(this int value)
        {
            if (value < 2)
                return false;
            for (var d = 2; d * d <= value; d++)
                if (value % d == 0)
                    return false;
            return true;
        }

        // How many primes are smaller than the value (so 2 -> 0, 3 -> 1, 5 -> 2).
        public static int GetPrimeIndex(this int value)
        {
            var count = 0;
            for (var n = 2; n < value; n++)
                if (n.IsPrime())
                    count++;
            return count;
        }
    }

    public static class StringEX
    {
        public static bool IsNullOrEmpty(this string text) => string.IsNullOrEmpty(text);

        public static bool IsNullOrWhiteSpace(this string text) => string.IsNullOrWhiteSpace(text);
    }

    public static class Vector3EX
    {
        public static Vector2 XY(this Vector3 v) => new Vector2(v.x, v.y);

        public static Vector3 SetY(this Vector3 v, float y) => new Vector3(v.x, y, v.z);

        // The vector turned by `angle` degrees around the axis.
        public static Vector3 RotateAround(this Vector3 v, Vector3 axis, float angle) => Quaternion.AngleAxis(angle, axis) * v;
    }

    public static class GameObjectEX
    {
        public static T GetOrAddComponent<T>(this GameObject obj) where T : Component
        {
            var component = obj.GetComponent<T>();
            return component ? component : obj.AddComponent<T>();
        }

        public static void SetLayer(this GameObject obj, int layer, bool recursive)
        {
            obj.layer = layer;
            if (recursive)
                for (var i = 0; i < obj.transform.childCount; i++)
                    obj.transform.GetChild(i).gameObject.SetLayer(layer, true);
        }
    }

    public static class UnityHelper
    {
        // The first transform matching the predicate, breadth-first from the root (itself included), or null.
        public static Transform FindBFS(Transform root, Func<Transform, bool> predicate)
        {
            var queue = new Queue<Transform>();
            queue.Enqueue(root);
            while (queue.Count > 0)
            {
                var t = queue.Dequeue();
                if (predicate(t))
                    return t;
                for (var i = 0; i < t.childCount; i++)
                    queue.Enqueue(t.GetChild(i));
            }
            return null;
        }

        // The direct child with that name, created if there is none.
        public static Transform FindOrCreateChild(this Transform parent, string name)
        {
            for (var i = 0; i < parent.childCount; i++)
                if (parent.GetChild(i).name == name)
                    return parent.GetChild(i);
            var child = new GameObject(name).transform;
            child.SetParent(parent, false);
            return child;
        }
    }

    public static class ApplicationUtility
    {
        // Starts the game again in a new process with the same command line, then quits this one.
        public static void Restart()
        {
            var host = Process.GetCurrentProcess().MainModule.FileName;
            // Under the dotnet host the first argument is the game's assembly, to be passed again.
            var skip = System.IO.Path.GetFileNameWithoutExtension(host) == "dotnet" ? 0 : 1;
            Process.Start(host, string.Join(" ", Environment.GetCommandLineArgs().Skip(skip).Select(a => "\"" + a + "\"")));
            Application.Quit();
        }
    }

    // Orders strings as people read them: runs of digits compare by their number ("a2" before "a10").
    public static class NaturalComparator
    {
        public static int Compare(string a, string b)
        {
            if (a == null || b == null)
                return string.CompareOrdinal(a, b);
            int i = 0, j = 0;
            while (i < a.Length && j < b.Length)
            {
                if (char.IsDigit(a[i]) && char.IsDigit(b[j]))
                {
                    int si = i, sj = j;
                    while (i < a.Length && char.IsDigit(a[i])) i++;
                    while (j < b.Length && char.IsDigit(b[j])) j++;
                    var na = a.Substring(si, i - si).TrimStart('0');
                    var nb = b.Substring(sj, j - sj).TrimStart('0');
                    var cmp = na.Length != nb.Length ? na.Length.CompareTo(nb.Length) : string.CompareOrdinal(na, nb);
                    if (cmp != 0)
                        return cmp;
                }
                else
                {
                    if (a[i] != b[j])
                        return a[i].CompareTo(b[j]);
                    i++;
                    j++;
                }
            }
            return (a.Length - i).CompareTo(b.Length - j);
        }
    }

    public static class MathUtility
    {
        public static float CalcHypotenuse(float a, float b) => (float)Math.Sqrt(a * a + b * b);
    }
}
