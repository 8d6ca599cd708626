/*
 * Drives the cursor through its base manager: it starts on the default setting in the up state,
 * copies Main.MainTimeScale into its time scale every frame, and switches to the down state while
 * either main mouse button is held. Each public setter selects a setting and resets to the up
 * state.
 */
namespace Pelrero
{
    using UnityEngine;
    using Utility.GameSystem.Miscellaneous;
    using static Constant.Cursor;

    /// <summary>
    /// 鼠标光标控制器
    /// </summary>
    public class CursorControl : BaseCursorManager<CursorControl>
    {
        private void Start()
        {
            SetSetting(SettingDefault, StateUp);
        }

        private void Update()
        {
            TimeScale = Main.MainTimeScale;

            // Checked every frame, so the down state is re-applied for as long as the left or
            // right button stays pressed.
            if (Input.GetMouseButton(0) || Input.GetMouseButton(1))
            {
                SetCurrentCursor(StateDown, true);
            }
        }

        /// <summary>
        /// 设置光标为默认
        /// </summary>
        public void SetCursorDefault()
        {
            SetSetting(SettingDefault, StateUp);
        }

        /// <summary>
        /// 设置光标为允许
        /// </summary>
        public void SetCursorEnable()
        {
            SetSetting(SettingEnable, StateUp);
        }

        /// <summary>
        /// 设置光标为不允许
        /// </summary>
        public void SetCursorDisable()
        {
            SetSetting(SettingDisable, StateUp);
        }
    }
}
