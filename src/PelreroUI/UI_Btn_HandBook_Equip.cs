/*
 * Typed FairyGUI binding for a button holding one UI_Btn_GameMenu_HandBook child, two controllers
 * and six transitions. CreateInstance builds it from the PelreroUI package, and ConstructFromXML
 * caches those parts in public fields by position.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_HandBook_Equip : GButton
    {
        public Controller m_button;
        public Controller m_Level;
        public UI_Btn_GameMenu_HandBook m_Btn_;
        public Transition m_OverToDown;
        public Transition m_DownToUp;
        public Transition m_C;
        public Transition m_D;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://jsuuai76ukwgzb2vs";

        public static UI_Btn_HandBook_Equip CreateInstance()
        {
            return (UI_Btn_HandBook_Equip) UIPackage.CreateObject("PelreroUI", "Btn_HandBook_Equip");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Must come before the getters, since the base builds the children, controllers and
            // transitions they index.
            base.ConstructFromXML(xml);
            this.m_button = base.GetControllerAt(0);
            this.m_Level = base.GetControllerAt(1);
            // Throws InvalidCastException if the package puts a different component type at child
            // 0.
            this.m_Btn_ = (UI_Btn_GameMenu_HandBook) base.GetChildAt(0);
            this.m_OverToDown = base.GetTransitionAt(0);
            this.m_DownToUp = base.GetTransitionAt(1);
            this.m_C = base.GetTransitionAt(2);
            this.m_D = base.GetTransitionAt(3);
            this.m_Show = base.GetTransitionAt(4);
            this.m_Hide = base.GetTransitionAt(5);
        }
    }
}
