// Replacement of the in-house Utility framework (not available), written from this game's callers: hierarchical FSM.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Utility.TaskSystem;
using Utility.TreeModel;
using Utility.UpdaterSystem;

namespace Utility.TreeModel
{
    // A tree node whose children are kept by key, in the order they were added.
    public class TreeNode_OrderedDict<T> where T : TreeNode_OrderedDict<T>
    {
        private readonly List<T> m_children = new List<T>();

        public T Parent { get; private set; }

        public string Key { get; private set; }

        public int ChildCount => m_children.Count;

        public T AddChild(string key, T child)
        {
            child.Parent = (T)this;
            child.Key = key;
            m_children.Add(child);
            return child;
        }

        public T GetChild(int index) => index >= 0 && index < m_children.Count ? m_children[index] : null;

        public T GetChild(string key) => m_children.Find(c => c.Key == key);
    }
}

namespace Utility.FSMSystem
{
    public class FSMTransitionContext
    {
        public FSMTransitionContext(object param)
        {
            Param = param;
        }

        public object Param { get; }
    }

    public class FSMSignalContext
    {
        public FSMSignalContext(string signal, object param)
        {
            Signal = signal;
            Param = param;
        }

        public string Signal { get; }

        public object Param { get; }
    }

    // A machine of nested states: each active state's scripts get the signals and the updates (root first), and its
    // tasks run on each update. Subclasses build their states in OnConstruct.
    public class FSM : IUpdateTarget
    {
        public FSM()
        {
            Root = NewState();
        }

        public FSMState Root { get; }

        // Logs the transitions.
        public virtual bool DebugMode => false;

        protected virtual void OnConstruct() { }

        internal void Construct() => OnConstruct();

        public FSMState NewState() => new FSMState(this);

        // Delivers the signal to the states active when it is sent (root first), while they stay active.
        public void SendSignal(string signal, object param = null)
        {
            var context = new FSMSignalContext(signal, param);
            var states = new List<FSMState>();
            CollectActive(Root, states);
            foreach (var state in states)
                foreach (var script in state.Scripts.ToArray())
                    if (state.IsActive)
                        script.OnSignal(context);
        }

        void IUpdateTarget.Update(UpdateContext context)
        {
            Update(Root, context);
            LateUpdate(Root, context);
        }

        private static void CollectActive(FSMState state, List<FSMState> states)
        {
            if (!state.IsActive)
                return;
            states.Add(state);
            foreach (var child in state.Children())
                CollectActive(child, states);
        }

        private static void Update(FSMState state, UpdateContext context)
        {
            if (!state.IsActive)
                return;
            foreach (var script in state.Scripts.ToArray())
                if (state.IsActive)
                    script.OnUpdate(context);
            if (!state.IsActive)
                return;
            state.Tasks.Update(context);
            if (state.ExitOnTasksEnd && state.Tasks.Count == 0)
                FSMUtility.Exit(state);
            foreach (var child in state.Children())
                Update(child, context);
        }

        private static void LateUpdate(FSMState state, UpdateContext context)
        {
            if (!state.IsActive)
                return;
            foreach (var script in state.Scripts.ToArray())
                if (state.IsActive)
                    script.OnLateUpdate(context);
            foreach (var child in state.Children())
                LateUpdate(child, context);
        }
    }

    public class FSMState : TreeNode_OrderedDict<FSMState>
    {
        internal readonly List<FSMStateScript> Scripts = new List<FSMStateScript>();
        internal readonly TaskUpdater Tasks = new TaskUpdater();
        internal FSMState DefaultActiveChild;
        internal bool ExitOnTasksEnd;
        internal bool Exiting;

        internal FSMState(FSM fsm)
        {
            FSM = fsm;
        }

        public FSM FSM { get; }

        public bool IsActive { get; internal set; }

        public bool IsAnyChildActive => ActiveChildCount > 0;

        // Active with no active child.
        public bool IsTopActive => IsActive && !IsAnyChildActive;

        internal int ActiveChildCount => Children().FindAll(c => c.IsActive).Count;

        public FSMState AddScripts<T>() where T : FSMStateScript
        {
            AddNewScript<T>();
            return this;
        }

        public T AddNewScript<T>() where T : FSMStateScript
        {
            var script = (T)Activator.CreateInstance(typeof(T), true);
            script.State = this;
            Scripts.Add(script);
            return script;
        }

        public T GetScript<T>() where T : class => Scripts.Find(s => s is T) as T;

        public FSMState AddNewChild(string key) => AddChild(key, FSM.NewState());

        // The task runs on each update while the state is active and is stopped when the state exits.
        public void AddTask(Task task) => Tasks.Add(task);

        public Task AddNewTask(Func<IEnumerator> func) => Tasks.AddNew(func);

        public void EnterTo(FSMState target, object param = null) => FSMUtility.EnterTo(this, target, param);

        public void Exit(object param = null) => FSMUtility.Exit(this, param);

        internal List<FSMState> Children()
        {
            var list = new List<FSMState>(ChildCount);
            for (var i = 0; i < ChildCount; i++)
                list.Add(GetChild(i));
            return list;
        }

        internal string Path => Parent == null ? "Root" : Parent.Path + "/" + Key;
    }

    public abstract class FSMStateScript
    {
        public FSMState State { get; internal set; }

        public int ActiveChildCount => State.ActiveChildCount;

        public virtual void OnEnter(FSMTransitionContext context) { }

        public virtual void OnExit(FSMTransitionContext context) { }

        public virtual void OnSignal(FSMSignalContext context) { }

        public virtual void OnUpdate(UpdateContext context) { }

        public virtual void OnLateUpdate(UpdateContext context) { }
    }

    public abstract class FSMStateScript<TFSM> : FSMStateScript where TFSM : FSM
    {
        public TFSM FSM => (TFSM)State.FSM;
    }

    // Transitions. Entering a state first enters its inactive ancestors; the state a transition ends on then enters its
    // default active child (if none of its children is active). Exiting a state exits its active children first (last
    // added first), then calls its scripts' OnExit; meanwhile nothing can be entered below it.
    public static class FSMUtility
    {
        public static T SpawnFSM<T>() where T : FSM, new()
        {
            var fsm = new T();
            fsm.Construct();
            return fsm;
        }

        public static FSMState AddScripts<T>(FSMState state) where T : FSMStateScript => state.AddScripts<T>();

        public static void EnterFSM(FSM fsm, object param = null) => Enter(fsm.Root, param);

        public static void ExitFSM(FSM fsm, object param = null) => Exit(fsm.Root, param);

        public static void Enter(FSMState state, object param = null) => EnterPath(state, new FSMTransitionContext(param));

        public static void Exit(FSMState state, object param = null) => DoExit(state, new FSMTransitionContext(param));

        public static void EnterState(FSM fsm, FSMState state, object param = null) => Enter(state, param);

        public static void ExitState(FSM fsm, FSMState state, object param = null) => Exit(state, param);

        // Enters the states from `from` down to its descendant `to`.
        public static void EnterTo(FSMState from, FSMState to, object param = null) => Enter(to, param);

        // Exits the branch holding `from` below the closest common ancestor of `from` and `to` (nothing when `to` is
        // below `from`), then enters `to`.
        public static void MoveTo(FSMState from, FSMState to, object param = null)
        {
            var context = new FSMTransitionContext(param);
            var common = from;
            while (common != null && !IsSelfOrAncestor(common, to))
                common = common.Parent;
            if (common != from)
            {
                var branch = from;
                while (branch.Parent != common)
                    branch = branch.Parent;
                DoExit(branch, context);
            }
            EnterPath(to, context);
        }

        public static void ExitSubStates(FSMState state, object param = null)
        {
            var context = new FSMTransitionContext(param);
            foreach (var child in state.Children())
                DoExit(child, context);
        }

        public static void SetDefaultActiveChild(FSMState state, FSMState child) => state.DefaultActiveChild = child;

        // Makes the state exit once it has no task left.
        public static FSMState Set_OnTasksEnd_Exit(FSMState state)
        {
            state.ExitOnTasksEnd = true;
            return state;
        }

        private static bool IsSelfOrAncestor(FSMState ancestor, FSMState state)
        {
            for (var s = state; s != null; s = s.Parent)
                if (s == ancestor)
                    return true;
            return false;
        }

        private static void EnterPath(FSMState target, FSMTransitionContext context)
        {
            var path = new List<FSMState>();
            for (var s = target; s != null && !s.IsActive; s = s.Parent)
                path.Add(s);
            for (var s = target; s != null; s = s.Parent)
                if (s.Exiting)
                    return;
            for (var i = path.Count - 1; i >= 0; i--)
            {
                var state = path[i];
                if (state.Parent != null && !state.Parent.IsActive)
                    return;
                DoEnter(state, context, i == 0);
            }
        }

        private static void DoEnter(FSMState state, FSMTransitionContext context, bool isEnd)
        {
            if (state.IsActive)
                return;
            state.IsActive = true;
            if (state.FSM.DebugMode)
                Debug.Log($"{state.FSM.GetType().Name} enter {state.Path}");
            foreach (var script in state.Scripts.ToArray())
                if (state.IsActive)
                    script.OnEnter(context);
            if (isEnd && state.IsActive && !state.IsAnyChildActive && state.DefaultActiveChild != null)
                DoEnter(state.DefaultActiveChild, context, true);
        }

        private static void DoExit(FSMState state, FSMTransitionContext context)
        {
            if (!state.IsActive || state.Exiting)
                return;
            state.Exiting = true;
            var children = state.Children();
            for (var i = children.Count - 1; i >= 0; i--)
                DoExit(children[i], context);
            state.IsActive = false;
            state.Tasks.StopAll();
            if (state.FSM.DebugMode)
                Debug.Log($"{state.FSM.GetType().Name} exit {state.Path}");
            foreach (var script in state.Scripts)
                script.OnExit(context);
            state.Exiting = false;
        }
    }
}
