/*
 * Typed FairyGUI binding for a button holding a nested UI_Btn_GameMenu_Level, two images, two
 * controllers and four transitions. Each is cached in a public field by position once the base
 * ConstructFromXML builds the component.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_Level_Map : GButton
    {
        public Controller m_button;
        public Controller m_Level;
        public UI_Btn_GameMenu_Level m_Btn_;
        public GImage m_n24;
        public GImage m_n25;
        public Transition m_OverToDown;
        public Transition m_DownToUp;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76ingyb2py";

        public static UI_Btn_Level_Map CreateInstance()
        {
            return (UI_Btn_Level_Map) UIPackage.CreateObject("PelreroUI", "Btn_Level_Map");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = base.GetControllerAt(0);
            this.m_Level = base.GetControllerAt(1);
            // Child 0 must be the nested level button or the cast throws.
            this.m_Btn_ = (UI_Btn_GameMenu_Level) base.GetChildAt(0);
            this.m_n24 = (GImage) base.GetChildAt(1);
            this.m_n25 = (GImage) base.GetChildAt(2);
            // Transitions are indexed apart from children, starting at 0.
            this.m_OverToDown = base.GetTransitionAt(0);
            this.m_DownToUp = base.GetTransitionAt(1);
            this.m_C = base.GetTransitionAt(2);
            this.m_D = base.GetTransitionAt(3);
        }
    }
}
