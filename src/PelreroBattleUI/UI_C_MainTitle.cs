/*
 * Drives the battle's top bar. After ConstructFromXML caches the children by index, OnUpdate reads
 * the battle's current core HP every frame and rebuilds the HP list only when the value differs
 * from the previous frame. Each list item's controller is set to page 0 for remaining HP and page
 * 1 for the rest. CoreHP_Init hooks the HP area's rollover event so that hovering plays a
 * staggered animation across all items.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_MainTitle : GComponent
    {
        public GGraph m_Main_Title;
        public UI_Button_Setting m_C_Menu;
        public GGraph m_n17;
        public UI_C_MainTitoe_LevelAndTime m_C_LevelAndTime;
        public UI_Bar_Equip m_Bar_Equip;
        public GGraph m_Title_Touch_Money;
        public GTextField m_Text_Money;
        public GImage m_n22;
        public GList m_List_CoreHp;
        public UI_C_Title_Speed m_C_TimeScale;
        public GGraph m_CoreHP;
        public UI_C_MainTitle_ToolTip m_n33;
        public const string URL = "ui://rkteh6xhaver2";

        public static UI_C_MainTitle CreateInstance()
        {
            return (UI_C_MainTitle)UIPackage.CreateObject("PelreroBattleUI", "C_MainTitle");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Main_Title = (GGraph)GetChildAt(0);
            m_C_Menu = (UI_Button_Setting)GetChildAt(1);
            m_n17 = (GGraph)GetChildAt(2);
            m_C_LevelAndTime = (UI_C_MainTitoe_LevelAndTime)GetChildAt(3);
            m_Bar_Equip = (UI_Bar_Equip)GetChildAt(4);
            m_Title_Touch_Money = (GGraph)GetChildAt(5);
            m_Text_Money = (GTextField)GetChildAt(6);
            m_n22 = (GImage)GetChildAt(7);
            m_List_CoreHp = (GList)GetChildAt(8);
            m_C_TimeScale = (UI_C_Title_Speed)GetChildAt(9);
            m_CoreHP = (GGraph)GetChildAt(10);
            m_n33 = (UI_C_MainTitle_ToolTip)GetChildAt(11);
        }

        //玩家核心HP:
        private int newHp;
        /// <summary>
        /// oldHp starts at 0, so the list is first redrawn on the first frame with non-zero HP; if
        /// HP is 0 from the start, nothing is redrawn until it changes.
        /// </summary>
        private int oldHp;

        private Pelrero.Gameplay.Battle Battle => Main.Battle;

        protected override void OnUpdate()
        {
            base.OnUpdate();

            newHp = Battle.CoreHP_Current;
            if (newHp != oldHp) UpdateCoreHpUI(newHp);
            oldHp = newHp;
        }
        public void CoreHP_Init()
        {
            // Clearing the listeners first stops repeated calls from registering SetRollOver more
            // than once.
            m_CoreHP.onRollOver.Clear();
            m_CoreHP.onRollOver.Add(SetRollOver);
        }

        /// <summary>
        /// Items below newHp get page 0 and the rest get page 1. For example, newHp 3 with 5 items
        /// sets items 0 to 2 to page 0 and items 3 and 4 to page 1.
        /// </summary>
        private void UpdateCoreHpUI(int newHp)
        {
            if (newHp > 0)
            {
                for (int i = 0; i < newHp; i++)
                {
                    var coreHP = (UI_C_CoreHp_Item)m_List_CoreHp.GetChildAt(i);
                    coreHP.name = "CoreHP";
                    coreHP.m_Type.selectedIndex = 0;
                }
            }
            for (int i = newHp; i < m_List_CoreHp.numItems; i++)
            {
                var coreHP = (UI_C_CoreHp_Item)m_List_CoreHp.GetChildAt(i);
                coreHP.name = "CoreHP";
                coreHP.m_Type.selectedIndex = 1;
            }
        }
        private void SetRollOver()
        {
            for (int i = 0; i < m_List_CoreHp.numItems; i++)
            {
                var coreHP = (UI_C_CoreHp_Item)m_List_CoreHp.GetChildAt(i);
                // Each item plays once with a delay of 0.167 seconds times its index, so item 0
                // starts at once and item 3 starts after about 0.5 seconds.
                coreHP.m_UpToOver.Play(1,0.167f*i);
            }
        }
    }
}
