/*
 * Runs a boss HP panel that starts hidden, plays its show transition on Show, and then loops an
 * idle transition that restarts the moving background on each pass. SetMonster stores the monster
 * and fills the localized description, and UpdateUI passes the monster's HP to SetHP. SetHP writes
 * the HP text, sets the bar as a percentage and plays a one-time death animation on each marker
 * the bar has passed.
 */
using UnityEngine;

using FairyGUI;

using Utility.GameSystem.LocalizationSystem;
using Pelrero;
using Pelrero.MonsterSystem;

namespace PelreroBattleUI
{
    public partial class UI_C_BossHp_Boss_17 : IBossHPUI
    {
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            // Stays hidden until Show is called.
            visible = false;
        }

        public void Show()
        {
            visible = true;

            // OnShowAnimEnd runs when the show transition finishes and starts the idle loop.
            m_Show.Play(OnShowAnimEnd);
        }

        public void Hide()
        {
            visible = false;
        }

        public void SetDescription()
        {
            TextFieldFontSetter.SetFont(m_C_Des);
            m_C_Des.text = LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
        }

        public void UpdateUI()
        {
            SetHP(m_monster.HP, m_monster.HP_Max);
        }

        public void SetMonster(Monster monster)
        {
            m_monster = monster;
            SetDescription();
        }

        public void SetHP(double HP, double HPMax)
        {
            // Default double formatting is used, so fractional HP shows decimals.
            m_Text_HpValue.text = HP.ToString();

            var HPBar = m_C_Boss_17_HP.m_Bar_Boss_17_Hp;

            // A max of zero or below gives 0 instead of a division. HP 250 of 1000 gives 25.
            HPBar.value = 0 < HPMax ? HP / HPMax * 100 : 0;

            var HpPoints = m_C_Boss_17_HP.m_List_HpPoints;

            for (int i = 0; i < HpPoints.numChildren; i++)
            {
                var HpPoint = HpPoints.GetChildAt(i) as UI_C_Boss_17_HpPoint;
                if (HpPoint != null)
                {
                    var p = Utility.Vector3EX.XY(HpPoint.position);
                    // Each marker's position is converted into the fill's coordinate space and
                    // compared with the fill's x. A marker left of it dies, and the Dead flag
                    // keeps the die animation from replaying. Nothing here clears Dead.
                    if (HpPoint.TransformPoint(p, HPBar.m_bar).x < HPBar.m_bar.position.x && !HpPoint.Dead)
                    {
                        HpPoint.Dead = true;
                        HpPoint.m_Wink.Stop();
                        HpPoint.m_Die.Play();
                    }
                }
            }
        }

        private void OnShowAnimEnd()
        {
            Idle();

            isIdle = true;
        }

        private void Idle()
        {
            // Passing Idle as the completion callback replays the transition each time it ends.
            // Each pass reinitialises the background and generates a new snake.
            m_Idle.Play(Idle);

            m_C_BossMove_BackGround.Init();
            m_C_BossMove_BackGround.GeneratingSnake();
        }

        private Monster m_monster;
        private bool isIdle;
    }
}
