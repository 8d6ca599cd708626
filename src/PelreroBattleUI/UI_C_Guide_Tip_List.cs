/*
 * Wraps the C_Guide_Tip_List component, which holds the GList of guide tips together with two
 * graphs, an open-tip child and three transitions, all bound by index.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Guide_Tip_List : GComponent
    {
        public GGraph m_Size;
        public GGraph m_n67;
        public GList m_List_GuideTip;
        public UI_C_Guide_Tip_List_OpenTip m_n68;
        public Transition m_Show;
        public Transition m_Hide;
        public Transition m_Tip;
        public const string URL = "ui://rkteh6xhroijb2au";

        public static UI_C_Guide_Tip_List CreateInstance()
        {
            return (UI_C_Guide_Tip_List)UIPackage.CreateObject("PelreroBattleUI", "C_Guide_Tip_List");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Size = (GGraph)GetChildAt(0);
            m_n67 = (GGraph)GetChildAt(1);
            // UI_C_Guide adds, pools and scrolls tips through this list, so it must stay at child
            // index 2 and be a GList.
            m_List_GuideTip = (GList)GetChildAt(2);
            m_n68 = (UI_C_Guide_Tip_List_OpenTip)GetChildAt(3);
            m_Show = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
            // UI_C_Guide plays m_Tip after each new tip, and Show and Hide are transitions 0 and
            // 1.
            m_Tip = GetTransitionAt(2);
        }
    }
}
