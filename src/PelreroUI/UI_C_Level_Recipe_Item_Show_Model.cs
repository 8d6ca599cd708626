/*
 * Wraps a FairyGUI button built from the package's C_Level_Recipe_Item_Show_Model component and
 * exposes its button controller, ten children and ten transitions as typed fields. CreateInstance
 * asks UIPackage to build the component by name and casts the result to this class.
 * ConstructFromXML then binds each field by position.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public class UI_C_Level_Recipe_Item_Show_Model : GButton
    {
        public Controller m_button;
        public GImage m_n30;
        public GImage m_Img_Line;
        public GImage m_n31;
        public GLoader m_Loader_Tower_Shadow;
        public GLoader m_Loader_Tower;
        public GTextField m_Text_Name;
        public GImage m_n24;
        public GTextField m_n25;
        public GTextField m_Text_Des;
        public GList m_List_Turrets;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_Move_Show;
        public Transition m_Show;
        public Transition m_Move_Hide;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76mgmlb2qk";

        public static UI_C_Level_Recipe_Item_Show_Model CreateInstance()
        {
            // The cast only succeeds if this class is registered as the extension for the
            // component; otherwise CreateObject returns a plain GButton and the cast throws.
            return (UI_C_Level_Recipe_Item_Show_Model)UIPackage.CreateObject("PelreroUI", "C_Level_Recipe_Item_Show_Model");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The base call builds the children, controllers and transitions from XML, so every
            // lookup below must come after it.
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            // Children are fetched by display-list index, so the order here must match the
            // component's layout; a child of another type at an index makes the explicit cast
            // throw InvalidCastException.
            m_n30 = (GImage)GetChildAt(0);
            m_Img_Line = (GImage)GetChildAt(1);
            m_n31 = (GImage)GetChildAt(2);
            m_Loader_Tower_Shadow = (GLoader)GetChildAt(3);
            m_Loader_Tower = (GLoader)GetChildAt(4);
            m_Text_Name = (GTextField)GetChildAt(5);
            m_n24 = (GImage)GetChildAt(6);
            m_n25 = (GTextField)GetChildAt(7);
            m_Text_Des = (GTextField)GetChildAt(8);
            m_List_Turrets = (GList)GetChildAt(9);
            // Transitions have their own index sequence, separate from children, with the five
            // button-state transitions first.
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            m_DownToOver = GetTransitionAt(3);
            m_DownToUp = GetTransitionAt(4);
            m_Move_Show = GetTransitionAt(5);
            m_Show = GetTransitionAt(6);
            m_Move_Hide = GetTransitionAt(7);
            m_C = GetTransitionAt(8);
            m_D = GetTransitionAt(9);
        }
    }
}
