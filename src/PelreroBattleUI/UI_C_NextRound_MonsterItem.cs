/*
 * Renders one enemy row in the next-round list. The row keeps only the monster's Guid and looks
 * the monster up through GeneralObject.Get on each access, so SetMonster and Update leave the row
 * untouched when the lookup finds nothing. SetMonster caches max HP, sets the icon, picks a state
 * from the monster's buffs and then calls Update, which writes move speed and current HP.
 */
using UnityEngine;
using FairyGUI;
using System;
using Pelrero.MonsterSystem;

namespace PelreroBattleUI
{
    public class UI_C_NextRound_MonsterItem : GButton
    {
        public Controller m_button;
        public Controller m_State;
        public GGraph m_n41;
        public GLoader m_Loader_Enemy_Icon_Shadow;
        public GLoader m_Loader_Enemy_Icon;
        public GTextField m_Text_Speed_Value_Shadow;
        public GTextField m_Text_Speed_Unit_Shadow;
        public GTextField m_Text_Speed_Value;
        public GTextField m_Text_Speed_Unit;
        public GImage m_n52;
        public UI_Bar_Enemy_Hp m_Bar_Hp;
        public GImage m_n53;
        public GImage m_n54;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_Normal;
        public Transition m_Gold;
        public Transition m_Diamond;
        public const string URL = "ui://rkteh6xhaverb";

        public static UI_C_NextRound_MonsterItem CreateInstance()
        {
            return (UI_C_NextRound_MonsterItem)UIPackage.CreateObject("PelreroBattleUI", "C_NextRound_MonsterItem");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = base.GetControllerAt(0);
            m_State = base.GetControllerAt(1);
            m_n41 = (GGraph)base.GetChildAt(0);
            m_Loader_Enemy_Icon_Shadow = (GLoader)base.GetChildAt(1);
            m_Loader_Enemy_Icon = (GLoader)base.GetChildAt(2);
            m_Text_Speed_Value_Shadow = (GTextField)base.GetChildAt(3);
            m_Text_Speed_Unit_Shadow = (GTextField)base.GetChildAt(4);
            m_Text_Speed_Value = (GTextField)base.GetChildAt(5);
            m_Text_Speed_Unit = (GTextField)base.GetChildAt(6);
            m_n52 = (GImage)base.GetChildAt(7);
            m_Bar_Hp = (UI_Bar_Enemy_Hp)base.GetChildAt(8);
            m_n53 = (GImage)base.GetChildAt(9);
            m_n54 = (GImage)base.GetChildAt(10);
            m_UpToOver = base.GetTransitionAt(0);
            m_OverToUp = base.GetTransitionAt(1);
            m_Normal = base.GetTransitionAt(2);
            m_Gold = base.GetTransitionAt(3);
            m_Diamond = base.GetTransitionAt(4);
        }

        Guid m_monsterId;
        /// <summary>
        /// The lookup by id runs on every access and may return null.
        /// </summary>
        Monster Monster => Utility.GeneralObject.GeneralObject.Get<Monster>(m_monsterId);
        /// <summary>
        /// Max HP is cached by SetMonster, so a change to HP_Max shows on the bar only at the next
        /// SetMonster call.
        /// </summary>
        double m_MonsterHPMax;

        public void SetMonster(Monster monster)
        {
            m_monsterId = monster.Id;
            // The lookup by id decides whether to go on, but the values below are read from the
            // monster that was passed in.
            if (Monster == null)
            {
                return;
            }
            m_MonsterHPMax = monster.HP_Max;
            SetIcon(monster.Setting.Icon);

            // The state is 1 when the "MapObject_18_Buff" group has an entry, 2 for
            // "MapObject_19_Buff", and 0 otherwise. The first key is checked first, so a monster
            // with both shows state 1.
            if (monster.StatusGroup.statuses.GroupByKey["MapObject_18_Buff"].FirstOrDefault() != null)
            {
                m_State.SetSelectedIndex(1);
            }
            else
            if (monster.StatusGroup.statuses.GroupByKey["MapObject_19_Buff"].FirstOrDefault() != null)
            {
                m_State.SetSelectedIndex(2);
            }
            else
            {
                m_State.SetSelectedIndex(0);
            }

            Update();
        }

        public void Update()
        {
            if (Monster == null)
            {
                return;
            }
            SetSpeed(Monster.MoveSpeed_Real);
            SetHP(Monster.HP);
        }

        /// <summary>
        /// The "0.#" format keeps at most one decimal and drops a trailing zero, so 2.46 shows
        /// "2.5" and 3.0 shows "3"; both the value and its shadow get the same text.
        /// </summary>
        void SetSpeed(float meterPerSecond)
        {
            float displaySpeed = meterPerSecond;
            m_Text_Speed_Value.text = $"{displaySpeed:0.#}";
            m_Text_Speed_Value_Shadow.text = $"{displaySpeed:0.#}";
        }

        /// <summary>
        /// The bar's max is set before its value on each call, and the title shows the current HP
        /// through DoubleToLocalization.
        /// </summary>
        void SetHP(double current)
        {
            m_Bar_Hp.max = m_MonsterHPMax;

            m_Bar_Hp.value = current;
            m_Bar_Hp.m_title.text = Pelrero.DoubleToString.DoubleToLocalization(current);
        }

        void SetIcon(Texture2D texture)
        {
            // The icon and its shadow loader get the same texture URL.
            m_Loader_Enemy_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(texture);
            m_Loader_Enemy_Icon_Shadow.url = Pelrero.ResourceManager.Inst.GetTextureUrl(texture);
        }
    }
}
