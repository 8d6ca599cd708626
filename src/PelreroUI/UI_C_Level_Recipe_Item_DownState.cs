/*
 * Binds the down-state face of a full-list recipe item: a GButton with a button controller and a
 * state controller, ten children and nine transitions, all looked up by position.
 * UI_C_Level_Recipe_Item.SetAll writes the icon into m_Loader_Tower_Shadow and m_Loader_Tower and
 * the turret's short name into m_Text_Name; the other members are only bound here.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
    public class UI_C_Level_Recipe_Item_DownState : GButton
    {
        public Controller m_button;
        public Controller m_State;
        public GImage m_n31;
        public GImage m_n30;
        public GImage m_Img_Line;
        public GImage m_n32;
        public GLoader m_Loader_Tower_Shadow;
        public GLoader m_Loader_Tower;
        public GTextField m_Text_Name;
        public GImage m_n24;
        public GImage m_n33;
        public GTextField m_n25;
        public Transition m_OverToSelectedOver;
        public Transition m_SelectedOverToOver;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76mgmlb2qf";

        public static UI_C_Level_Recipe_Item_DownState CreateInstance()
        {
            return (UI_C_Level_Recipe_Item_DownState)UIPackage.CreateObject("PelreroUI", "C_Level_Recipe_Item_DownState");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Controller 0 is bound as m_button and controller 1 as m_State; both are plain
            // Controllers, so swapping their order in the layout would swap these fields without
            // any error.
            m_button = GetControllerAt(0);
            m_State = GetControllerAt(1);
            // The child casts follow layout order: indices 4 and 5 must be loaders and indices 6
            // and 9 text fields, or the casts throw.
            m_n31 = (GImage)GetChildAt(0);
            m_n30 = (GImage)GetChildAt(1);
            m_Img_Line = (GImage)GetChildAt(2);
            m_n32 = (GImage)GetChildAt(3);
            m_Loader_Tower_Shadow = (GLoader)GetChildAt(4);
            m_Loader_Tower = (GLoader)GetChildAt(5);
            m_Text_Name = (GTextField)GetChildAt(6);
            m_n24 = (GImage)GetChildAt(7);
            m_n33 = (GImage)GetChildAt(8);
            m_n25 = (GTextField)GetChildAt(9);
            m_OverToSelectedOver = GetTransitionAt(0);
            m_SelectedOverToOver = GetTransitionAt(1);
            m_UpToOver = GetTransitionAt(2);
            m_OverToUp = GetTransitionAt(3);
            m_OverToDown = GetTransitionAt(4);
            m_DownToOver = GetTransitionAt(5);
            m_DownToUp = GetTransitionAt(6);
            m_C = GetTransitionAt(7);
            m_D = GetTransitionAt(8);
        }
    }
}
