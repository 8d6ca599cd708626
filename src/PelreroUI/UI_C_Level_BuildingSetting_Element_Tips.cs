/*
 * Binds a tips component made of one controller, a background image, nine icon buttons, a
 * selected-state component and nine transitions, all taken by position. It holds no logic of its
 * own: callers reach these parts through the public fields. The base ConstructFromXML must run
 * first because it builds the children that the lookups read. The explicit casts throw if the
 * package's child order or types stop matching the fields.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public partial class UI_C_Level_BuildingSetting_Element_Tips : GComponent
    {
        public Controller m_State;
        public GImage m_n132;
        public UI_Btn_Level_Building_Element_Tip_Icon m_n172;
        public UI_Btn_Level_Building_Element_Tip_Icon m_n173;
        public UI_Btn_Level_Building_Element_Tip_Icon m_n174;
        public UI_Btn_Level_Building_Element_Tip_Icon m_n175;
        public UI_Btn_Level_Building_Element_Tip_Icon m_n176;
        public UI_Btn_Level_Building_Element_Tip_Icon m_n177;
        public UI_Btn_Level_Building_Element_Tip_Icon m_n178;
        public UI_Btn_Level_Building_Element_Tip_Icon m_n179;
        public UI_Btn_Level_Building_Element_Tip_Icon m_n180;
        /// <summary>
        /// Child index 10 is the last lookup; its class, shown separately, likewise binds nine icon
        /// buttons and nine transitions.
        /// </summary>
        public UI_C_Level_BuildingSetting_Element_Tips_Selected m_n142;
        public Transition m_To0;
        public Transition m_To1;
        public Transition m_To2;
        public Transition m_To3;
        public Transition m_To4;
        public Transition m_To5;
        public Transition m_To6;
        public Transition m_To7;
        public Transition m_To8;
        public const string URL = "ui://jsuuai76ejfqb252";

        public static UI_C_Level_BuildingSetting_Element_Tips CreateInstance()
        {
            // The cast throws if the package builds some other type for this component name.
            return (UI_C_Level_BuildingSetting_Element_Tips)UIPackage.CreateObject("PelreroUI", "C_Level_BuildingSetting_Element_Tips");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers, children and transitions are numbered separately, so m_State, m_n132
            // and m_To0 all use index 0.
            m_State = GetControllerAt(0);
            m_n132 = (GImage)GetChildAt(0);
            m_n172 = (UI_Btn_Level_Building_Element_Tip_Icon)GetChildAt(1);
            m_n173 = (UI_Btn_Level_Building_Element_Tip_Icon)GetChildAt(2);
            m_n174 = (UI_Btn_Level_Building_Element_Tip_Icon)GetChildAt(3);
            m_n175 = (UI_Btn_Level_Building_Element_Tip_Icon)GetChildAt(4);
            m_n176 = (UI_Btn_Level_Building_Element_Tip_Icon)GetChildAt(5);
            m_n177 = (UI_Btn_Level_Building_Element_Tip_Icon)GetChildAt(6);
            m_n178 = (UI_Btn_Level_Building_Element_Tip_Icon)GetChildAt(7);
            m_n179 = (UI_Btn_Level_Building_Element_Tip_Icon)GetChildAt(8);
            m_n180 = (UI_Btn_Level_Building_Element_Tip_Icon)GetChildAt(9);
            m_n142 = (UI_C_Level_BuildingSetting_Element_Tips_Selected)GetChildAt(10);
            m_To0 = GetTransitionAt(0);
            m_To1 = GetTransitionAt(1);
            m_To2 = GetTransitionAt(2);
            m_To3 = GetTransitionAt(3);
            m_To4 = GetTransitionAt(4);
            m_To5 = GetTransitionAt(5);
            m_To6 = GetTransitionAt(6);
            m_To7 = GetTransitionAt(7);
            m_To8 = GetTransitionAt(8);
        }
    }
}
