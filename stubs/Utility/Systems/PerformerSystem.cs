// Replacement of the in-house Utility framework (not available), written from this game's callers: performers, which play
// an object's timed performs (states, poses, actions, events) and spawn their effect objects (VFX). Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using UnityEngine;
using Utility.PoolSystem;
using Utility.TaskSystem;
using Utility.UpdaterSystem;

namespace Utility.GameSystem.PerformerSystem
{
    public enum PerformTypes
    {
        // Kept while entered (several at once), looping.
        State,
        // The current looping animation (one at a time).
        Pose,
        // A one-shot animation played over the pose.
        Action,
        // A one-shot reaction to InvokeEvent.
        Event,
    }

    // A perform: its parts' lengths in seconds (it lasts their sum) and what happens at its time points: "OnEnter", "OnExit",
    // "LoopEnd" (end of each loop; the end of a one-shot perform), or a named moment at the trigger's time.
    [Serializable]
    public class PerformSetting
    {
        public string Key;
        public PerformTypes Type;
        public List<float> Lengths = new List<float>();
        public Dictionary<string, PerformTimePointTrigger> TimePointTriggerDict = new Dictionary<string, PerformTimePointTrigger>();

        public float Length => Lengths.Sum();
    }

    [Serializable]
    public class PerformTimePointTrigger
    {
        public float Time;
        public List<PerformVFXSetting> VFXList_Spawn = new List<PerformVFXSetting>();
    }

    // An effect object to spawn: it lasts Duration seconds; FollowTarget keeps it on its first target;
    // UseConstantRange asks a targeted one to cover a fixed distance (see TargetedPerformObject.SetAbsoluteDistance).
    [Serializable]
    public class PerformVFXSetting
    {
        public VFXPerformObject Prefab;
        public float Duration = 1f;
        public bool FollowTarget;
        public bool UseConstantRange;
    }

    // The performs of a kind of performer.
    public class PerformerSettingObject : ScriptableObject
    {
        public class PerformResources
        {
            public List<VFXPerformObject> vfxObjects = new List<VFXPerformObject>();
        }

        public List<PerformSetting> performs = new List<PerformSetting>();

        // The effect prefabs the performs use.
        public PerformResources resources => new PerformResources
        {
            vfxObjects = performs.SelectMany(p => p.TimePointTriggerDict.Values).SelectMany(t => t.VFXList_Spawn)
                .Select(v => v.Prefab).Where(v => v).Distinct().ToList(),
        };
    }

    // A perform being played by a performer.
    public class Perform
    {
        public Performer Performer { get; }
        public PerformSetting Setting { get; }
        public PerformContext Context { get; internal set; }
        public bool IsActive { get; private set; }

        // Seconds into the current loop.
        public float Time { get; private set; }

        internal Perform(Performer performer, PerformSetting setting)
        {
            Performer = performer;
            Setting = setting;
        }

        internal void Enter()
        {
            IsActive = true;
            Time = 0f;
            Performer.TimePoint(this, "OnEnter");
        }

        internal void Exit()
        {
            if (!IsActive) return;
            IsActive = false;
            Performer.TimePoint(this, "OnExit");
        }

        // Advances by dt, firing the time points passed; a one-shot perform ends after its length.
        internal void Advance(float dt)
        {
            if (!IsActive) return;
            var from = Time;
            Time += dt;
            foreach (var pair in Setting.TimePointTriggerDict.ToArray())
            {
                if (pair.Key != "OnEnter" && pair.Key != "OnExit" && pair.Key != "LoopEnd" && pair.Value.Time > from && pair.Value.Time <= Time)
                    Performer.TimePoint(this, pair.Key);
            }
            var length = Setting.Length;
            var oneShot = Setting.Type == PerformTypes.Action || Setting.Type == PerformTypes.Event;
            if (!IsActive || Time < length || (!oneShot && length <= 0f)) return;
            Performer.TimePoint(this, "LoopEnd");
            if (oneShot)
                Performer.End(this);
            else
                Time %= length;
        }
    }

    // The targets of a perform: made for a perform, it is used by the effects the perform spawns from then on.
    public class PerformContext
    {
        public Performer Performer { get; }
        public Perform Perform { get; }
        public List<PosRef> Targets { get; } = new List<PosRef>();

        public PerformContext(Performer performer, Perform perform)
        {
            Performer = performer;
            Perform = perform;
            perform.Context = this;
        }

        public PerformContext ClearTargets()
        {
            Targets.Clear();
            return this;
        }

        public PerformContext AddTargets(IEnumerable<PosRef> targets)
        {
            Targets.AddRange(targets);
            return this;
        }
    }

    // Plays the performs of its setting object. Updated by the game (UpdateContext.Update), whose step already carries the
    // game's time scale; performs go AnimSpeed times faster. TimeScale is the game speed, for effects timed by Unity.
    public class Performer : MonoBehaviour, IPoolItem, IUpdateTarget
    {
        public PerformerSettingObject settingObject;

        private Dictionary<string, Perform> m_performs;
        private readonly Dictionary<string, Perform> m_states = new Dictionary<string, Perform>();
        private readonly List<Perform> m_events = new List<Perform>();
        private readonly List<VFXPerformObject> m_vfxs = new List<VFXPerformObject>();
        private Perform m_pose;
        private Perform m_action;

        public float AnimSpeed { get; set; } = 1f;

        public float TimeScale { get; set; } = 1f;

        public float ActualAnimSpeed => AnimSpeed * TimeScale;

        public virtual bool EnableVFX => true;

        public TaskUpdater TaskUpdater { get; } = new TaskUpdater();

        // The performs of the setting object, by key.
        protected Dictionary<string, Perform> m_animPerformDict =>
            m_performs ??= (settingObject ? settingObject.performs : new List<PerformSetting>()).ToDictionary(s => s.Key, s => new Perform(this, s));

        private Perform Find(string key, PerformTypes type) => m_animPerformDict.TryGetValue(key, out var p) && p.Setting.Type == type ? p : null;

        public bool ContainsAction(string key) => Find(key, PerformTypes.Action) != null;

        public float GetActionLength(string key) => Find(key, PerformTypes.Action)?.Setting.Length ?? 0f;

        public float GetPoseLength(string key) => Find(key, PerformTypes.Pose)?.Setting.Length ?? 0f;

        // Length of one part of the pose.
        public float GetPoseLength(string key, int part) =>
            Find(key, PerformTypes.Pose)?.Setting.Lengths is List<float> l && part >= 0 && part < l.Count ? l[part] : 0f;

        public bool IsInState(string key) => m_states.ContainsKey(key);

        public void EnterState(string key)
        {
            if (m_states.ContainsKey(key)) return;
            var perform = Find(key, PerformTypes.State);
            m_states.Add(key, perform);
            perform?.Enter();
        }

        public void ExitState(string key)
        {
            if (!m_states.TryGetValue(key, out var perform)) return;
            m_states.Remove(key);
            perform?.Exit();
        }

        public void ExitAllState()
        {
            foreach (var key in m_states.Keys.ToArray())
                ExitState(key);
        }

        public void EnterPose(string key)
        {
            var perform = Find(key, PerformTypes.Pose);
            if (perform == null) return;
            m_pose?.Exit();
            m_pose = perform;
            perform.Enter();
        }

        // Plays the action over the pose, replacing the current one.
        public void EnterAction(string key)
        {
            var perform = Find(key, PerformTypes.Action);
            if (perform == null) return;
            ExitAction();
            m_action = perform;
            perform.Enter();
        }

        public void ExitAction()
        {
            var action = m_action;
            m_action = null;
            action?.Exit();
        }

        // Plays the event's perform (from its start if it is playing).
        public void InvokeEvent(string key)
        {
            var perform = Find(key, PerformTypes.Event);
            if (perform == null) return;
            if (!m_events.Contains(perform)) m_events.Add(perform);
            perform.Enter();
        }

        internal void End(Perform perform)
        {
            if (perform == m_action)
                ExitAction();
            else
            {
                m_events.Remove(perform);
                perform.Exit();
            }
        }

        // Spawns the effects of the time point (when EnableVFX), then tells OnTimePoint.
        internal void TimePoint(Perform perform, string timePoint)
        {
            if (EnableVFX && perform.Setting.TimePointTriggerDict.TryGetValue(timePoint, out var trigger))
            {
                foreach (var vfx in trigger.VFXList_Spawn.Where(v => v.Prefab))
                    m_vfxs.Add(SpawnVFX(perform, vfx));
            }
            OnTimePoint(perform, timePoint);
        }

        protected virtual void OnTimePoint(Perform perform, string timePoint)
        {
        }

        // Spawns the effect at this performer, aimed at the perform's targets.
        protected virtual VFXPerformObject SpawnVFX(Perform perform, PerformVFXSetting vfx)
        {
            var obj = UnityPools.Spawn(vfx.Prefab.gameObject).GetComponent<VFXPerformObject>();
            obj.Begin(this, vfx, perform.Context?.Targets);
            return obj;
        }

        protected virtual void OnSpawn(PoolEventContext context)
        {
        }

        // Stops the pose, action, events and effects (states are left to the subclasses).
        protected virtual void OnDespawn(PoolEventContext context)
        {
            ExitAction();
            m_pose?.Exit();
            m_pose = null;
            foreach (var e in m_events.ToArray())
                End(e);
            foreach (var vfx in m_vfxs)
                UnityPools.Despawn(vfx);
            m_vfxs.Clear();
            AnimSpeed = 1f;
            TimeScale = 1f;
        }

        protected virtual void OnUpdate(UpdateContext context)
        {
            var dt = context.dt * AnimSpeed;
            foreach (var perform in m_states.Values.Where(p => p != null).Concat(new[] { m_pose, m_action }).Concat(m_events).ToArray())
                perform?.Advance(dt);
            foreach (var vfx in m_vfxs.ToArray())
            {
                if (vfx.Advance(dt)) continue;
                m_vfxs.Remove(vfx);
                UnityPools.Despawn(vfx);
            }
            context.Update(TaskUpdater);
        }

        void IPoolItem.OnSpawn(PoolEventContext context) => OnSpawn(context);

        void IPoolItem.OnDespawn(PoolEventContext context) => OnDespawn(context);

        void IUpdateTarget.Update(UpdateContext context) => OnUpdate(context);
    }

    // An effect spawned by a performer: placed at it (or on its first target if FollowTarget) for the setting's duration.
    public class VFXPerformObject : MonoBehaviour
    {
        protected readonly List<PosRef> m_targets = new List<PosRef>();
        protected Vector3 m_start;

        public Performer Performer { get; private set; }
        public PerformVFXSetting Setting { get; private set; }
        public float Time { get; private set; }

        internal void Begin(Performer performer, PerformVFXSetting setting, IEnumerable<PosRef> targets)
        {
            Performer = performer;
            Setting = setting;
            Time = 0f;
            m_targets.Clear();
            m_targets.AddRange(targets ?? Enumerable.Empty<PosRef>());
            transform.position = m_start = performer.transform.position;
            OnBegin();
        }

        protected virtual void OnBegin()
        {
        }

        // Advances by dt; false once it is over.
        internal bool Advance(float dt)
        {
            Time += dt;
            if (Setting.FollowTarget && m_targets.Count > 0)
                transform.position = m_targets[0].Position;
            OnAdvance();
            return Time < Setting.Duration;
        }

        protected virtual void OnAdvance()
        {
        }
    }

    // An effect travelling from the performer to its first target over its duration (or, with SetAbsoluteDistance, that far
    // towards it); on arrival it tells ActionOnHitTarget the targets still there, if InvokeHitAction.
    public class TargetedPerformObject : VFXPerformObject
    {
        public bool invokeHitAction = true;

        private float? m_distance;
        private bool m_hit;

        public bool InvokeHitAction => invokeHitAction;

        public event Action<List<Transform>> ActionOnHitTarget;

        public void SetAbsoluteDistance(float distance) => m_distance = distance;

        protected override void OnBegin()
        {
            m_distance = null;
            m_hit = false;
            ActionOnHitTarget = null;
        }

        protected override void OnAdvance()
        {
            if (m_hit || m_targets.Count == 0) return;
            var progress = Setting.Duration > 0f ? Mathf.Clamp01(Time / Setting.Duration) : 1f;
            if (!Setting.FollowTarget)
            {
                var to = m_targets[0].Position;
                if (m_distance.HasValue)
                    to = m_start + (to - m_start).normalized * m_distance.Value;
                transform.position = Vector3.Lerp(m_start, to, progress);
            }
            if (progress < 1f) return;
            m_hit = true;
            if (InvokeHitAction)
                ActionOnHitTarget?.Invoke(m_targets.Select(t => t.Transform).Where(t => t).ToList());
        }
    }
}

namespace ET
{
    // A position to aim at: a GameObject's, or its last known one once the object is gone.
    public class PosRef
    {
        private readonly GameObject m_obj;
        private Vector3 m_last;

        public PosRef(GameObject obj)
        {
            m_obj = obj;
            m_last = obj ? obj.transform.position : Vector3.zero;
        }

        public Transform Transform => m_obj ? m_obj.transform : null;

        public Vector3 Position => m_obj ? m_last = m_obj.transform.position : m_last;
    }
}
