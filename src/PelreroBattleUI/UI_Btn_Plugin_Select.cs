/*
 * Binds a plugin selection button from the PelreroBattleUI package to typed fields: one button
 * controller, a background and two other graphs, a text field, a line sub-component and five up,
 * over and down transitions. It adds no behaviour of its own; callers build it with CreateInstance
 * and then use the fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_Btn_Plugin_Select : GButton
    {
        // 静态初始化
        public   FairyGUI.Controller m_button;
        public FairyGUI.GGraph m_Img_BackGround;
        public      FairyGUI.GGraph m_n14;
        public      FairyGUI.GGraph m_n17;
        public      FairyGUI.GTextField m_n16;
        public      UI_C_Btn_Plugin_Select_Line m_n18;
        public      FairyGUI.Transition m_UpToOver;
        public      FairyGUI.Transition m_OverToUp;
        public      FairyGUI.Transition m_OverToDown;
        public      FairyGUI.Transition m_DownToOver;
        public      FairyGUI.Transition m_DownToUp;
        public const string URL = "ui://rkteh6xhrzckb27b";
        public static UI_Btn_Plugin_Select CreateInstance()
        {
            return (UI_Btn_Plugin_Select)UIPackage.CreateObject("PelreroBattleUI", "Btn_Plugin_Select");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Fields stay null until this runs, which happens while the package builds the object;
            // indices must follow the layout order or a cast throws.
            m_button = GetControllerAt(0);
            m_Img_BackGround = (GGraph)GetChildAt(0);
            m_n14 = (GGraph)GetChildAt(1);
            m_n17 = (GGraph)GetChildAt(2);
            m_n16 = (GTextField)GetChildAt(3);
            m_n18 = (UI_C_Btn_Plugin_Select_Line)GetChildAt(4);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            m_DownToOver = GetTransitionAt(3);
            m_DownToUp = GetTransitionAt(4);
        }
    }
}
