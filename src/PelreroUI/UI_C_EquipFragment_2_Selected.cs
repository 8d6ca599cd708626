/*
 * Binds the selected-state view of the second fragment layout. It holds the second item list that
 * the parent fragment fills in the same order as the normal view's list. It has one controller,
 * eleven children and nine transitions, resolved by position after the base build.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public class UI_C_EquipFragment_2_Selected : GButton
    {
        public Controller m_button;
        public GGraph m_Size;
        public GImage m_n19;
        public GImage m_n18;
        public GImage m_n20;
        public GImage m_n16;
        public GList m_List_Equip;
        public GImage m_n21;
        public GImage m_n17;
        public GImage m_n22;
        public GImage m_n11;
        public GTextField m_n12;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_Select;
        public Transition m_Deselect;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76taazb2rm";

        public static UI_C_EquipFragment_2_Selected CreateInstance()
        {
            return (UI_C_EquipFragment_2_Selected)UIPackage.CreateObject("PelreroUI", "C_EquipFragment_2_Selected");
        }

        public override void ConstructFromXML(XML xml)
        {
            // GetChildAt and GetTransitionAt only see what the base call built, so it must come
            // first. Each index below must match the package order.
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_Size = (GGraph)GetChildAt(0);
            m_n19 = (GImage)GetChildAt(1);
            m_n18 = (GImage)GetChildAt(2);
            m_n20 = (GImage)GetChildAt(3);
            m_n16 = (GImage)GetChildAt(4);
            // The parent fragment fills this list with item buttons, so child 5 must stay a GList,
            // or the cast throws when the object is created.
            m_List_Equip = (GList)GetChildAt(5);
            m_n21 = (GImage)GetChildAt(6);
            m_n17 = (GImage)GetChildAt(7);
            m_n22 = (GImage)GetChildAt(8);
            m_n11 = (GImage)GetChildAt(9);
            m_n12 = (GTextField)GetChildAt(10);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            m_DownToOver = GetTransitionAt(3);
            m_DownToUp = GetTransitionAt(4);
            m_Select = GetTransitionAt(5);
            m_Deselect = GetTransitionAt(6);
            m_C = GetTransitionAt(7);
            m_D = GetTransitionAt(8);
        }
    }
}
