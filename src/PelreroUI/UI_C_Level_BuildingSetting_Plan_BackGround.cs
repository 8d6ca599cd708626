/*
 * Binds the background held at child index 5 of the plan selector. It has two images, four buttons
 * of the Unable plan class and four transitions, taken by position after the base class builds
 * them. These four buttons match the four plan buttons of the selector.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public partial class UI_C_Level_BuildingSetting_Plan_BackGround : GComponent
    {
        public GImage m_Size;
        public GImage m_n171;
        public UI_Btn_Level_BuildingSetting__Plan_Unable m_n172;
        public UI_Btn_Level_BuildingSetting__Plan_Unable m_n173;
        public UI_Btn_Level_BuildingSetting__Plan_Unable m_n174;
        public UI_Btn_Level_BuildingSetting__Plan_Unable m_n175;
        public Transition m_To0;
        public Transition m_To1;
        public Transition m_To2;
        public Transition m_To3;
        public const string URL = "ui://jsuuai76ejfqb258";

        public static UI_C_Level_BuildingSetting_Plan_BackGround CreateInstance()
        {
            return (UI_C_Level_BuildingSetting_Plan_BackGround)UIPackage.CreateObject("PelreroUI", "C_Level_BuildingSetting_Plan_BackGround");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Must run first so the children and transitions read by index exist; a changed child
            // order makes the casts throw.
            base.ConstructFromXML(xml);

            m_Size = (GImage)GetChildAt(0);
            m_n171 = (GImage)GetChildAt(1);
            m_n172 = (UI_Btn_Level_BuildingSetting__Plan_Unable)GetChildAt(2);
            m_n173 = (UI_Btn_Level_BuildingSetting__Plan_Unable)GetChildAt(3);
            m_n174 = (UI_Btn_Level_BuildingSetting__Plan_Unable)GetChildAt(4);
            m_n175 = (UI_Btn_Level_BuildingSetting__Plan_Unable)GetChildAt(5);
            m_To0 = GetTransitionAt(0);
            m_To1 = GetTransitionAt(1);
            m_To2 = GetTransitionAt(2);
            m_To3 = GetTransitionAt(3);
        }
    }
}
