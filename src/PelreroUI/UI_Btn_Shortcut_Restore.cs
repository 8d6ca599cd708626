/*
 * Plain component holding a background, a hover overlay, a line and a key-code text, each cached
 * by child index after base construction from layout data.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_Shortcut_Restore : GComponent
    {
        public GGraph m_Img_BackGround;
        public UI_C_Config_Shortcut_Keyboard_Keyz_Over m_Img_Over;
        public GGraph m_Img_Line;
        public GTextField m_Text_KeyCode;
        public const string URL = "ui://jsuuai76jw67zb2xj";

        public static UI_Btn_Shortcut_Restore CreateInstance()
        {
            return (UI_Btn_Shortcut_Restore)UIPackage.CreateObject("PelreroUI", "Btn_Shortcut_Restore");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The casts only succeed while the layout keeps these four children in this order.
            m_Img_BackGround = (GGraph)GetChildAt(0);
            m_Img_Over = (UI_C_Config_Shortcut_Keyboard_Keyz_Over)GetChildAt(1);
            m_Img_Line = (GGraph)GetChildAt(2);
            m_Text_KeyCode = (GTextField)GetChildAt(3);
        }
    }
}
