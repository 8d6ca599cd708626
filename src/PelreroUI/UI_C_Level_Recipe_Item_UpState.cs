/*
 * Wraps the C_Level_Recipe_Item_UpState button component and binds its button controller, two
 * children and seven transitions to fields by position after the base XML construction. Its second
 * child is itself a typed UI_C_Level_Recipe_Item_UpState_Mod.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public class UI_C_Level_Recipe_Item_UpState : GButton
    {
        public Controller m_button;
        public GImage m_Img_Line;
        public UI_C_Level_Recipe_Item_UpState_Mod m_C_Selected;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76ctomb1a7";

        public static UI_C_Level_Recipe_Item_UpState CreateInstance()
        {
            return (UI_C_Level_Recipe_Item_UpState)UIPackage.CreateObject("PelreroUI", "C_Level_Recipe_Item_UpState");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_Img_Line = (GImage)GetChildAt(0);
            // This cast needs the nested child to have been built as
            // UI_C_Level_Recipe_Item_UpState_Mod, which holds only when that class is registered
            // as the nested component's extension.
            m_C_Selected = (UI_C_Level_Recipe_Item_UpState_Mod)GetChildAt(1);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            m_DownToOver = GetTransitionAt(3);
            m_DownToUp = GetTransitionAt(4);
            m_C = GetTransitionAt(5);
            m_D = GetTransitionAt(6);
        }
    }
}
