/*
 * Runs a boss panel that shows a countdown and the monster's speed instead of HP. SetMonster
 * stores the monster, fills the description, refreshes once, and waits for the battle's stage
 * start to begin the idle transition. Show plays the show transition and switches to idle at its
 * Over label. Speed also sets the idle playback rate and the m_Location page.
 */
using UnityEngine;

using FairyGUI;
using System;

using Utility.GameSystem.LocalizationSystem;
using Pelrero;
using Pelrero.MonsterSystem;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public partial class UI_C_BossHp_Boss_18 : IBossHPUI
    {
        private Battle Battle => Main.Battle;

        public override void Dispose()
        {
            base.Dispose();

            // Detaches the stage-start handler in case the stage never started, since the handler
            // otherwise removes itself.
            Battle.onStageBattleStart -= OnStageBattleStart;
        }

        public void Hide()
        {
            visible = false;
        }

        /// <summary>
        /// The panel shows time and speed, so HP calls are ignored.
        /// </summary>
        public void SetHP(double hp, double hpMax)
        {
            // do nothing.
        }

        public void SetDescription()
        {
            TextFieldFontSetter.SetFont(m_C_Des.m_Text_Des);
            m_C_Des.m_Text_Des.text = LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
        }

        public void SetMonster(Monster monster)
        {
            m_monster = monster;
            SetDescription();
            UpdateUI();

            // Attached here rather than in Show, and the handler detaches itself after the first
            // stage start.
            Battle.onStageBattleStart += OnStageBattleStart;
        }

        public void Show()
        {
            visible = true;

            m_Show.Play();
            // The hook fires when playback reaches the Over label inside the show transition.
            m_Show.SetHook("Over", OnShowAnimEnd);
        }

        public void UpdateUI()
        {
            SetRestTime(Battle.BattleTime);
            SetSpeed(m_monster.MoveSpeed_Real);
        }

        private void SetRestTime(float time)
        {
            // Counts down from 30 and stops at zero. A battle time of 12.4 prints 18, and 35
            // prints 0.
            m_C_Boss_18_Top.m_n7.m_n7.m_Text_Time.text = $"{ Math.Max(0f, 30f - time):0}";
        }

        private void SetSpeed(float speed)
        {
            m_C_Boss_18_Top.m_n7.m_n7.m_Text_Speed.text = $"{ speed:0.0}";

            // Speed 2 plays idle at its normal rate, 4 doubles it and 1 halves it.
            m_Idle.timeScale = speed / 2f;
            // Page 2 for speed 3 or more, page 0 from 1 up to below 3, page 1 below 1.
            if (speed >= 3)
            {
                m_Location.selectedIndex = 2;
            }
            else if (speed >= 1)
            {
                m_Location.selectedIndex = 0;
            }
            else
            {
                m_Location.selectedIndex = 1;
            }
        }

        private void OnStageBattleStart()
        {
            m_Idle.Play();

            Battle.onStageBattleStart -= OnStageBattleStart;
        }

        private void OnShowAnimEnd()
        {
            isIdle = true;
            // Stops at the end state without rerunning the callback, then hands over to idle.
            m_Show.Stop(true, false);
            m_Idle.Play();
        }

        private void Rotation(float RotatingSpeed)
        {
            // Turns by the given amount and adds 360 once below -360, so the angle stays bounded.
            m_n0.rotation -= RotatingSpeed;

            if (m_n0.rotation < -360) m_n0.rotation += 360;
        }

        /// <summary>
        /// Maps a speed to a target x, then moves m_n0 toward it without overshooting.
        /// </summary>
        private void RunLocation(float targetSpeed, float moveSpeed)
        {
            float Target1 = 746; float Target2 = 1324; float Target3 = 168;
            float target;
            if (targetSpeed > 1)
            {
                // Linear between speed 1 at x 746 and speed 8 at x 1324, so speed 3 gives about
                // 911.
                target = Target1 + (targetSpeed - 1) * (Target2 - Target1) / 7;
            }
            else if (targetSpeed < 1)
            {
                // Linear between speed 1 at 746 and speed 0.1 at 168, so speed 0.55 gives 457.
                target = Target1 - (1 - targetSpeed) * (Target1 - Target3) / 0.9f;
            }
            else
            {
                target = Target1;
            }

            if (m_n0.position.x < target)
            {
                // The step is the larger of moveSpeed and 1.5 times the gap scaled by frame time,
                // and it is clamped at the target. Far away it closes a share of the gap per
                // frame, and near it still moves at least moveSpeed.
                float Speed = Math.Max(moveSpeed, (target - m_n0.position.x) * 1.5f * Time.deltaTime);
                float moveR = Math.Min(target, m_n0.position.x + Speed);
                m_n0.position = new Vector3(moveR, m_n0.position.y, m_n0.position.z);
            }
            else if (m_n0.position.x > target)
            {
                float Speed = Math.Max(moveSpeed, (m_n0.position.x - target) * 1.5f * Time.deltaTime);
                float moveR = Math.Max(target, m_n0.position.x - Speed);
                m_n0.position = new Vector3(moveR, m_n0.position.y, m_n0.position.z);
            }
        }

        private Monster m_monster;
        private bool isIdle;
    }
}
