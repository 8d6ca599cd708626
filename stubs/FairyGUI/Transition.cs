// Stand-in for FairyGUI (the UI library), written from this game's callers: transitions (animations of a component).
using System.Collections.Generic;

namespace FairyGUI
{
    public delegate void PlayCompleteCallback();
    public delegate void TransitionHook();

    // Nothing is animated and a transition has no length: once its delay has passed (in the stage's frames, scaled by
    // timeScale), it calls its hooks in the order they were set, then ends and calls the completion callback.
    // Played with a negative count it loops until stopped: the hooks run once, the completion only on Stop.
    public class Transition
    {
        private readonly List<(string label, TransitionHook hook)> m_hooks = new List<(string, TransitionHook)>();
        private readonly Dictionary<string, object[]> m_values = new Dictionary<string, object[]>();
        private PlayCompleteCallback m_onComplete;
        private int m_times;
        private float m_wait;
        private bool m_hooksCalled;

        public bool playing { get; private set; }
        public float timeScale { get; set; } = 1f;

        public void Play() => Play(1, 0f, null);
        public void Play(PlayCompleteCallback onComplete) => Play(1, 0f, onComplete);
        public void Play(int times, float delay, PlayCompleteCallback onComplete = null) => Play(times, delay, 0f, -1f, onComplete);

        public void Play(int times, float delay, float startTime, float endTime, PlayCompleteCallback onComplete)
        {
            if (playing)
                Stop(true, true);
            m_times = times;
            m_wait = delay;
            m_onComplete = onComplete;
            m_hooksCalled = false;
            playing = true;
            Stage.s_playing.Add(this);
            _ = GRoot.inst;
        }

        public void PlayReverse() => Play(1, 0f, null);
        public void PlayReverse(PlayCompleteCallback onComplete) => Play(1, 0f, onComplete);

        public void Stop() => Stop(true, false);

        public void Stop(bool setToComplete, bool processCallback)
        {
            if (!playing)
                return;
            playing = false;
            Stage.s_playing.Remove(this);
            var callback = m_onComplete;
            m_onComplete = null;
            if (processCallback)
                callback?.Invoke();
        }

        public void SetHook(string label, TransitionHook callback)
        {
            m_hooks.RemoveAll(h => h.label == label);
            if (callback != null)
                m_hooks.Add((label, callback));
        }

        // Values for the keyframes of a label; kept (the package descriptions carry no timelines).
        public void SetValue(string label, params object[] values) => m_values[label] = values;

        internal void Advance(float deltaTime)
        {
            if ((m_wait -= deltaTime * timeScale) > 0 || m_hooksCalled)
                return;
            m_hooksCalled = true;
            foreach (var (_, hook) in m_hooks.ToArray())
                hook();
            // A hook may have stopped or replayed this transition.
            if (playing && m_hooksCalled && m_times >= 0)
                Stop(true, true);
        }
    }
}
