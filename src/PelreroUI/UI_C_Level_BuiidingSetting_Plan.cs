/*
 * Binds a plan selector of one controller, one image, four plan buttons, a background component
 * and four transitions, all taken by position after the base class builds them. The fields are
 * public, so an owning panel wires the four buttons directly, as the building setting panel does
 * with m_n171 to m_n174.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public partial class UI_C_Level_BuiidingSetting_Plan : GComponent
    {
        public Controller m_State;
        public GImage m_n169;
        public UI_Btn_Level_BuildingSetting__Plan m_n171;
        public UI_Btn_Level_BuildingSetting__Plan m_n172;
        public UI_Btn_Level_BuildingSetting__Plan m_n173;
        public UI_Btn_Level_BuildingSetting__Plan m_n174;
        public UI_C_Level_BuildingSetting_Plan_BackGround m_n170;
        public Transition m_To0;
        public Transition m_To1;
        public Transition m_To2;
        public Transition m_To3;
        public const string URL = "ui://jsuuai76ejfqb257";

        public static UI_C_Level_BuiidingSetting_Plan CreateInstance()
        {
            // The cast throws if the package yields a different type for this component name.
            return (UI_C_Level_BuiidingSetting_Plan)UIPackage.CreateObject("PelreroUI", "C_Level_BuiidingSetting_Plan");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Must run before the lookups below, because the children and transitions they read do
            // not exist until it does.
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_n169 = (GImage)GetChildAt(0);
            m_n171 = (UI_Btn_Level_BuildingSetting__Plan)GetChildAt(1);
            m_n172 = (UI_Btn_Level_BuildingSetting__Plan)GetChildAt(2);
            m_n173 = (UI_Btn_Level_BuildingSetting__Plan)GetChildAt(3);
            m_n174 = (UI_Btn_Level_BuildingSetting__Plan)GetChildAt(4);
            m_n170 = (UI_C_Level_BuildingSetting_Plan_BackGround)GetChildAt(5);
            m_To0 = GetTransitionAt(0);
            m_To1 = GetTransitionAt(1);
            m_To2 = GetTransitionAt(2);
            m_To3 = GetTransitionAt(3);
        }
    }
}
