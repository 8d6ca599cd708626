/*
 * Drives the Boss 22 health panel from a Monster. SetMonster stores the monster, fills the
 * localized description, subscribes to the shield-break event and draws both bars once. UpdateUI
 * copies HP and shield into the two progress bars and uses m_shieldTimer to return m_Type to page
 * 0 ten seconds after BrokenShieldUI set page 1. Show plays the entry transition and then loops
 * m_Idle through PlayIdle. SetMonster must come before UpdateUI or SetDescription, because both
 * read m_monster.
 */
using Utility.GameSystem.LocalizationSystem;
using Pelrero.MonsterSystem;
using FairyGUI;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_BossHp_Boss_22 : GButton, IBossHPUI
    {
        public global::FairyGUI.Controller m_Type;
        public global::FairyGUI.Controller m_button;
        public global::FairyGUI.GGraph m_n56;
        public global::FairyGUI.GImage m_n11;
        public global::FairyGUI.GImage m_n12;
        public global::PelreroBattleUI.UI_C_Boss_22_BackGround_Line m_n47;
        public global::PelreroBattleUI.UI_C_Boss_22_Show_Tip m_n17;
        public global::PelreroBattleUI.UI_C_Boss_22_Show_Tip_0 m_n14;
        public global::PelreroBattleUI.UI_C_Boss_22_Show_Tip_0_B m_n55;
        public global::PelreroBattleUI.UI_C_Boss_22_Body m_n49;
        public global::FairyGUI.GImage m_n40;
        public global::PelreroBattleUI.UI_C_Boss_22_Show_Tip_B_00 m_n53;
        public global::PelreroBattleUI.UI_Bar_Boss_22_Shield m_Bar_Shield;
        public global::PelreroBattleUI.UI_Bar_Boss_22_Hp m_Bar_Hp;
        public global::PelreroBattleUI.UI_C_BossHp_Boss_22_Text_Des m_Text_Boss_Des;
        public global::FairyGUI.GImage m_n1;
        public global::FairyGUI.GImage m_n42;
        public global::FairyGUI.GImage m_n43;
        public global::FairyGUI.GImage m_n0;
        public global::FairyGUI.GImage m_n3;
        public global::FairyGUI.GImage m_n45;
        public global::FairyGUI.GImage m_n46;
        public global::FairyGUI.GImage m_n4;
        public global::FairyGUI.GImage m_n41;
        public global::FairyGUI.GImage m_n44;
        public global::FairyGUI.GGraph m_Img_Touch;

        /// <summary>
        /// Set only by SetMonster; UpdateUI and SetDescription dereference it, so calling either of
        /// them first throws NullReferenceException.
        /// </summary>
        private Monster m_monster;

        public global::FairyGUI.Transition m_Show;
        public global::FairyGUI.Transition m_Idle_Item;
        public global::FairyGUI.Transition m_ShieldCreate;
        public global::FairyGUI.Transition m_ShieldDestroy;
        public global::FairyGUI.Transition m_Test;
        public global::FairyGUI.Transition m_Idle;
        public global::FairyGUI.Transition m_UpToOver;
        public global::FairyGUI.Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhnxrvx5";

        /// <summary>
        /// Seconds summed from Time.deltaTime across UpdateUI calls since the last shield break; it
        /// keeps growing while no break happens.
        /// </summary>
        private float m_shieldTimer;
        private bool isIdle;

        public static UI_C_BossHp_Boss_22 CreateInstance()
        {
            return (UI_C_BossHp_Boss_22)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_22");
        }

        /// <summary>
        /// After base construction, two controllers, 24 children and 8 transitions bind by fixed
        /// index, so the order must match the package layout or a cast throws.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_Type = this.GetControllerAt(0);
            this.m_button = this.GetControllerAt(1);
            m_n56 = (GGraph)this.GetChildAt(0);
            m_n11 = (GImage)this.GetChildAt(1);
            m_n12 = (GImage)this.GetChildAt(2);
            m_n47 = (UI_C_Boss_22_BackGround_Line)this.GetChildAt(3);
            m_n17 = (UI_C_Boss_22_Show_Tip)this.GetChildAt(4);
            m_n14 = (UI_C_Boss_22_Show_Tip_0)this.GetChildAt(5);
            m_n55 = (UI_C_Boss_22_Show_Tip_0_B)this.GetChildAt(6);
            m_n49 = (UI_C_Boss_22_Body)this.GetChildAt(7);
            m_n40 = (GImage)this.GetChildAt(8);
            m_n53 = (UI_C_Boss_22_Show_Tip_B_00)this.GetChildAt(9);
            m_Bar_Shield = (UI_Bar_Boss_22_Shield)this.GetChildAt(10);
            m_Bar_Hp = (UI_Bar_Boss_22_Hp)this.GetChildAt(11);
            m_Text_Boss_Des = (UI_C_BossHp_Boss_22_Text_Des)this.GetChildAt(12);
            m_n1 = (GImage)this.GetChildAt(13);
            m_n42 = (GImage)this.GetChildAt(14);
            m_n43 = (GImage)this.GetChildAt(15);
            m_n0 = (GImage)this.GetChildAt(16);
            m_n3 = (GImage)this.GetChildAt(17);
            m_n45 = (GImage)this.GetChildAt(18);
            m_n46 = (GImage)this.GetChildAt(19);
            m_n4 = (GImage)this.GetChildAt(20);
            m_n41 = (GImage)this.GetChildAt(21);
            m_n44 = (GImage)this.GetChildAt(22);
            m_Img_Touch = (GGraph)this.GetChildAt(23);
            m_Show = this.GetTransitionAt(0);
            m_Idle_Item = this.GetTransitionAt(1);
            m_ShieldCreate = this.GetTransitionAt(2);
            m_ShieldDestroy = this.GetTransitionAt(3);
            m_Test = this.GetTransitionAt(4);
            m_Idle = this.GetTransitionAt(5);
            m_UpToOver = this.GetTransitionAt(6);
            m_OverToUp = this.GetTransitionAt(7);
        }

        /// <summary>
        /// Only hides the object; no transition started by Show is stopped here.
        /// </summary>
        public void Hide()
        {
            visible = false;
        }

        public void SetHP(double hp, double hpMax)
        {
            // Copies raw values into m_Bar_Hp, which derives its fill from value relative to max.
            m_Bar_Hp.value = hp;
            m_Bar_Hp.max = hpMax;
        }

        public void SetDescription()
        {
            // Sets the font on the nested text field before assigning the localized Monster
            // description, looked up by the monster's setting key.
            Pelrero.TextFieldFontSetter.SetFont(m_Text_Boss_Des.m_Text_Boss_Des);
            m_Text_Boss_Des.m_Text_Boss_Des.text = LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
        }

        public void SetMonster(Monster monster)
        {
            m_monster = monster;
            SetDescription();

            // Each call adds a handler to OnShieldBreak and nothing in this class removes one, so
            // calling SetMonster twice for the same monster leaves two handlers attached.
            monster.OnShieldBreak += BrokenShieldUI;
            // Draws HP and shield right away, so the bars are correct before any later UpdateUI
            // call.
            UpdateUI();
        }

        public void Show()
        {
            this.visible = true;

            // PlayIdle is the completion callback, so the idle loop starts only after m_Show
            // finishes.
            m_Show.Play(PlayIdle);
        }

        public void UpdateUI()
        {
            SetHP(m_monster.HP, m_monster.HP_Max);
            SetShield(m_monster.Shield, m_monster.Shield_Max);

            // The timer advances only when UpdateUI is called. For example, once per frame at 60
            // fps adds about 0.0167 s each time and reaches 10 after about 600 calls.
            m_shieldTimer += Time.deltaTime;
            // The index check writes page 0 only when it is not already selected, instead of on
            // every call once restored.
            if (m_shieldTimer >= 10f && this.m_Type.selectedIndex != 0)
            {
                m_Type.selectedIndex = 0;
            }
        }

        private void SetShield(double shield, double shieldMax)
        {
            m_Bar_Shield.value = shield;
            m_Bar_Shield.max = shieldMax;
        }

        /// <summary>
        /// Handles OnShieldBreak by switching m_Type to page 1 and restarting the 10-second count
        /// that UpdateUI uses to go back to page 0. A second break within those 10 s restarts the
        /// count.
        /// </summary>
        private void BrokenShieldUI(Monster boss)
        {
           m_Type.selectedIndex = 1;
            m_shieldTimer = 0f;
        }
        /// <summary>
        /// Passes itself as m_Idle's completion callback, so m_Idle replays each time it finishes,
        /// and isIdle is set again on every pass.
        /// </summary>
        private void PlayIdle()
        {
            isIdle = true;
            m_Idle.Play(PlayIdle);
        }
    }
}
