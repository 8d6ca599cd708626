// Replacement of the in-house Utility framework (not available), written from this game's callers: coroutine tasks.
using System;
using System.Collections;
using System.Collections.Generic;
using Utility.UpdaterSystem;

namespace Utility.TaskSystem
{
    // A coroutine stepped once per update. It may yield null or TaskCmds.Wait (go on next step), another Task (wait until
    // that one ends) or TaskCmds.Fail (end as failed).
    public class Task
    {
        public enum TaskStatus
        {
            Ready,
            Running,
            Finished,
            Failed,
            Stopped
        }

        private readonly Func<IEnumerator> m_func;
        private IEnumerator m_routine;
        private Task m_waiting;
        internal float m_dt;

        public Task(Func<IEnumerator> func)
        {
            m_func = func;
        }

        public TaskStatus Status { get; private set; }

        // Called when the task finishes successfully.
        public List<Action> E_OnSuccess { get; } = new List<Action>();

        // Called when the task ends in any way (finished, failed or stopped).
        public List<Action> E_OnStop { get; } = new List<Action>();

        internal bool IsEnded => Status >= TaskStatus.Finished;

        // Runs one step; false once the task has ended.
        internal bool Step(float dt)
        {
            if (IsEnded)
                return false;
            if (Status == TaskStatus.Ready)
            {
                Status = TaskStatus.Running;
                m_routine = m_func();
            }
            m_dt = dt;
            while (true)
            {
                if (m_waiting != null)
                {
                    if (m_waiting.Step(dt))
                        return true;
                    m_waiting = null;
                }
                if (m_routine == null || !m_routine.MoveNext())
                {
                    End(TaskStatus.Finished);
                    return false;
                }
                if (m_routine.Current == TaskCmds.Fail)
                {
                    End(TaskStatus.Failed);
                    return false;
                }
                if (!(m_routine.Current is Task task))
                    return true;
                m_waiting = task;
            }
        }

        internal void Stop()
        {
            if (IsEnded)
                return;
            m_waiting?.Stop();
            End(TaskStatus.Stopped);
        }

        private void End(TaskStatus status)
        {
            Status = status;
            (m_routine as IDisposable)?.Dispose();
            if (status == TaskStatus.Finished)
                foreach (var action in E_OnSuccess.ToArray())
                    action();
            foreach (var action in E_OnStop.ToArray())
                action();
        }
    }

    // What a task routine can yield besides null and other tasks.
    public static class TaskCmds
    {
        public static readonly object Wait = new object();
        public static readonly object Fail = new object();
    }

    public static class Tasks
    {
        public static Task New(Func<IEnumerator> func) => new Task(func);

        public static Task WaitUntil(Func<bool> condition) => new Task(() => Until(condition));

        public static Task WaitFrame(int frames) => new Task(() => Frames(frames));

        // Ends once `time` seconds of the updates' (scaled) time have passed.
        public static Task WaitTime(float time)
        {
            Task task = null;
            task = new Task(Run);
            return task;

            IEnumerator Run()
            {
                for (var t = 0f; t < time; t += task.m_dt)
                    yield return null;
            }
        }

        private static IEnumerator Until(Func<bool> condition)
        {
            while (!condition())
                yield return null;
        }

        private static IEnumerator Frames(int frames)
        {
            for (var i = 0; i < frames; i++)
                yield return null;
        }

        public static class Composite
        {
            // Runs the tasks one after another; fails as soon as one of them does not finish successfully.
            public static Task Sequential_AllSuccess(IEnumerable<Task> tasks)
            {
                var list = new List<Task>(tasks);
                return New(Run);

                IEnumerator Run()
                {
                    foreach (var task in list)
                    {
                        yield return task;
                        if (task.Status != Task.TaskStatus.Finished)
                            yield return TaskCmds.Fail;
                    }
                }
            }
        }
    }

    // Steps its tasks on each update and drops the ended ones.
    public class TaskUpdater : IUpdateTarget
    {
        private readonly List<Task> m_tasks = new List<Task>();

        public int Count => m_tasks.Count;

        public void Add(Task task) => m_tasks.Add(task);

        public Task AddNew(Func<IEnumerator> func)
        {
            var task = Tasks.New(func);
            Add(task);
            return task;
        }

        public void Update(UpdateContext context)
        {
            foreach (var task in m_tasks.ToArray())
                if (!task.Step(context.dt))
                    m_tasks.Remove(task);
        }

        internal void StopAll()
        {
            var tasks = m_tasks.ToArray();
            m_tasks.Clear();
            foreach (var task in tasks)
                task.Stop();
        }
    }
}

namespace Utility.TaskSystem.Internal
{
    public enum ProgressionModels
    {
        Linear
    }

    // How a change is spread over time: its duration and progression curve.
    public class TweenParam
    {
        public float duration;
        public ProgressionModels model;

        public static implicit operator TweenParam((float duration, ProgressionModels model) v) =>
            new TweenParam { duration = v.duration, model = v.model };
    }
}
