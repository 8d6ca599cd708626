/*
 * Binds the selected-state part held at child index 10 of the tips component. It has one
 * controller, two images, nine buttons of the Unable icon class and nine transitions, each looked
 * up by position. Its nine buttons and nine transitions match the counts in the tips component.
 * There is no behaviour here; owners use the public fields.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public partial class UI_C_Level_BuildingSetting_Element_Tips_Selected : GComponent
    {
        public Controller m_State;
        public GImage m_Size;
        public GImage m_n142;
        public UI_Btn_Level_Building_Element_Tip_Icon_Unable m_n147;
        public UI_Btn_Level_Building_Element_Tip_Icon_Unable m_n148;
        public UI_Btn_Level_Building_Element_Tip_Icon_Unable m_n149;
        public UI_Btn_Level_Building_Element_Tip_Icon_Unable m_n150;
        public UI_Btn_Level_Building_Element_Tip_Icon_Unable m_n151;
        public UI_Btn_Level_Building_Element_Tip_Icon_Unable m_n152;
        public UI_Btn_Level_Building_Element_Tip_Icon_Unable m_n153;
        public UI_Btn_Level_Building_Element_Tip_Icon_Unable m_n154;
        public UI_Btn_Level_Building_Element_Tip_Icon_Unable m_n155;
        public Transition m_To0;
        public Transition m_To1;
        public Transition m_To2;
        public Transition m_To3;
        public Transition m_To4;
        public Transition m_To5;
        public Transition m_To6;
        public Transition m_To7;
        public Transition m_To8;
        public const string URL = "ui://jsuuai76ejfqb253";

        public static UI_C_Level_BuildingSetting_Element_Tips_Selected CreateInstance()
        {
            // The cast throws if the package yields a different type for this component name.
            return (UI_C_Level_BuildingSetting_Element_Tips_Selected)UIPackage.CreateObject("PelreroUI", "C_Level_BuildingSetting_Element_Tips_Selected");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The base call must come first, since it creates the controller, children and
            // transitions that the index lookups below read.
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            // Child indices start at 0 with m_Size and run to 10. Reordering children in the
            // package shifts every later index, and the explicit casts then throw.
            m_Size = (GImage)GetChildAt(0);
            m_n142 = (GImage)GetChildAt(1);
            m_n147 = (UI_Btn_Level_Building_Element_Tip_Icon_Unable)GetChildAt(2);
            m_n148 = (UI_Btn_Level_Building_Element_Tip_Icon_Unable)GetChildAt(3);
            m_n149 = (UI_Btn_Level_Building_Element_Tip_Icon_Unable)GetChildAt(4);
            m_n150 = (UI_Btn_Level_Building_Element_Tip_Icon_Unable)GetChildAt(5);
            m_n151 = (UI_Btn_Level_Building_Element_Tip_Icon_Unable)GetChildAt(6);
            m_n152 = (UI_Btn_Level_Building_Element_Tip_Icon_Unable)GetChildAt(7);
            m_n153 = (UI_Btn_Level_Building_Element_Tip_Icon_Unable)GetChildAt(8);
            m_n154 = (UI_Btn_Level_Building_Element_Tip_Icon_Unable)GetChildAt(9);
            m_n155 = (UI_Btn_Level_Building_Element_Tip_Icon_Unable)GetChildAt(10);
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
