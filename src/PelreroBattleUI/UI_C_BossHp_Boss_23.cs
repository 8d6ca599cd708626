/*
 * Shows the Boss 23 health panel. SetMonster stores the monster, writes its DamageImmune_Max as
 * text and draws the panel. UpdateUI writes current HP as rounded text and shows a share of the HP
 * bar's list items in proportion to HP. SetMonster here does not set the description, so
 * SetDescription is a separate call that needs a monster set first. Show plays m_Show and then
 * m_Idle.
 */
using UnityEngine;
using FairyGUI;
using Pelrero.MonsterSystem;
using Utility.GameSystem.LocalizationSystem;

namespace PelreroBattleUI
{
    public class UI_C_BossHp_Boss_23 : GButton, IBossHPUI
    {
        public global::FairyGUI.Controller m_button;
        public global::FairyGUI.GGraph m_Size;
        public global::FairyGUI.GImage m_n3;
        public global::PelreroBattleUI.UI_C_Boss_23_Beijing_G m_n166;
        public global::PelreroBattleUI.UI_C_Boss_23_Show m_C_Boss_Des;
        public global::PelreroBattleUI.UI_C_Boss_24_T_XueLiang m_C_Hp;
        public global::PelreroBattleUI.UI_C_Boss_23_XueLiangCao m_C_HpBar;
        public global::FairyGUI.GGraph m_Img_Touch;

        private Monster m_monster;

        public global::FairyGUI.Transition m_Show;
        public global::FairyGUI.Transition m_Idle_Item;
        public global::FairyGUI.Transition m_Idle;
        public global::FairyGUI.Transition m_UpToOver;
        public global::FairyGUI.Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhx6m518w";

        public static UI_C_BossHp_Boss_23 CreateInstance()
        {
            return (UI_C_BossHp_Boss_23)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_23");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_button = this.GetControllerAt(0);
            m_Size = (GGraph)this.GetChildAt(0);
            m_n3 = (GImage)this.GetChildAt(1);
            m_n166 = (UI_C_Boss_23_Beijing_G)this.GetChildAt(2);
            m_C_Boss_Des = (UI_C_Boss_23_Show)this.GetChildAt(3);
            m_C_Hp = (UI_C_Boss_24_T_XueLiang)this.GetChildAt(4);
            m_C_HpBar = (UI_C_Boss_23_XueLiangCao)this.GetChildAt(5);
            m_Img_Touch = (GGraph)this.GetChildAt(6);
            m_Show = this.GetTransitionAt(0);
            m_Idle_Item = this.GetTransitionAt(1);
            m_Idle = this.GetTransitionAt(2);
            m_UpToOver = this.GetTransitionAt(3);
            m_OverToUp = this.GetTransitionAt(4);
        }

        public void Show()
        {
            visible = true;
            // Idle runs once m_Show completes.
            m_Show.Play(Idle);
        }
        private void Idle()
        {
            // No completion callback is passed, so nothing here re-queues m_Idle the way PlayIdle
            // does in the Boss 22 panel.
            m_Idle.Play();
        }
        public void Hide()
        {
            visible = false;
        }

        public void UpdateUI()
        {
            // Format "0" rounds to a whole number; for example, 1234.6 shows as "1235".
            m_C_Hp.m_n150.m_n151.text = m_monster.HP.ToString("0");
            SetHP(m_monster.HP, m_monster.HP_Max);
        }
        public void SetDescription()
        {
            Pelrero.TextFieldFontSetter.SetFont(m_C_Boss_Des.m_C_Boss_Des.m_n65.m_Text_Des);
            m_C_Boss_Des.m_C_Boss_Des.m_n65.m_Text_Des.text = LocalizationCenter.GetText("Monster", m_monster.Setting.Key, "Description");
        }

        public void SetMonster(Monster monster)
        {
            m_monster = monster;

            // Written once per SetMonster call; UpdateUI does not refresh this text.
            m_C_Hp.m_n149.m_n152.text = m_monster.DamageImmune_Max.ToString("0");
            UpdateUI();
        }

        public void SetHP(double hp, double hpMax)
        {
            var list = m_C_HpBar.m_C_HpBar.m_List_Hp;
            // Gives a truncated item count. For example, with 10 items and hp 450 of 1000, the
            // product is 4.5 and n = 4. An hpMax of 0 makes the quotient non-finite, and its int
            // conversion is unspecified in C#.
            int n = (int)(hp * list.numChildren / hpMax);
            for (int j = 0; j < list.numChildren; j++)
            {
                var item = list.GetChildAt(j);
                // Using j <= n shows n + 1 items, so 5 in the example above. Item 0 stays visible
                // even at hp 0, and all 10 show at full HP, where n equals the count.
                item.visible = j <= n;
            }
        }

      
    }
}
