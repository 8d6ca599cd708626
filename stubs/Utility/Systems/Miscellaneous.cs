// Replacement of the in-house Utility framework (not available), written from this game's callers: cursor and video helpers.
using UnityEngine;
using UnityEngine.Video;
using Utility.PoolSystem;

namespace Utility.GameSystem.Miscellaneous
{
    // The system mouse cursor's position, in desktop pixels from the top left (there is no real cursor: it stays where it is set).
    public static class CursorUtility
    {
        private static Vector2 s_position;

        public static Vector2 GetCursorPos() => s_position;

        public static void SetCursorPos(Vector2 position) => s_position = position;
    }

    // Shows cursors from named sets (e.g. "Default", "Disable"), each with states (e.g. "Up", "Down").
    public abstract class BaseCursorManager<T> : SingletonBehaviour<T> where T : BaseCursorManager<T>
    {
        private string m_returnState;
        private bool m_requested;

        // Speed of the cursor animations.
        public float TimeScale { get; set; } = 1f;

        public string CurrentSetting { get; private set; }

        public string CurrentState { get; private set; }

        public void SetSetting(string setting, string state)
        {
            CurrentSetting = setting;
            SetCurrentCursor(state, false);
        }

        // A transient state (transient) lasts while it is asked for every frame, then the state before it comes back.
        public void SetCurrentCursor(string state, bool transient)
        {
            if (!transient)
                m_returnState = null;
            else if (m_returnState == null && state != CurrentState)
                m_returnState = CurrentState;
            CurrentState = state;
            m_requested = true;
        }

        protected virtual void LateUpdate()
        {
            if (m_returnState != null && !m_requested)
            {
                CurrentState = m_returnState;
                m_returnState = null;
            }
            m_requested = false;
        }
    }

    // A video played into a render texture that a FairyGUI loader shows; despawn it through SimplePools when done.
    public class FairyGuiVideoPlayer : IPoolItem
    {
        public VideoPlayer videoPlayer { get; private set; }

        public RenderTexture renderTexture { get; private set; }

        public VideoClip videoClip => videoPlayer ? videoPlayer.clip : null;

        internal void Init(VideoClip clip, int width, int height, int depth)
        {
            renderTexture = new RenderTexture(width, height, depth);
            videoPlayer = new GameObject("FairyGuiVideoPlayer").AddComponent<VideoPlayer>();
            videoPlayer.clip = clip;
        }

        void IPoolItem.OnSpawn(PoolEventContext context)
        {
        }

        void IPoolItem.OnDespawn(PoolEventContext context)
        {
            if (videoPlayer)
                Object.Destroy(videoPlayer.gameObject);
            videoPlayer = null;
            renderTexture = null;
        }
    }

    public static class FairyGuiVideoHelper
    {
        public static FairyGuiVideoPlayer GetVideoPlayer(VideoClip clip, int width, int height, int depth = 24)
        {
            var player = SimplePools.Spawn<FairyGuiVideoPlayer>();
            player.Init(clip, width, height, depth);
            return player;
        }
    }
}

namespace Utility.GameSystem.EffectSystem
{
    // Named by a using alias in src (UI_C_BossHp_Boss_20.cs); nothing is called on it.
    public class DamageHandler
    {
    }
}
