/*
 * Typed FairyGUI binding for a button whose only child is a GLoader, with one controller and five
 * transitions. All are cached by index in ConstructFromXML once the base call has built the
 * component.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_Level_Building_Element_Tip_Icon_Unable : GButton
    {
        public Controller m_button;
        public GLoader m_Icon;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public const string URL = "ui://jsuuai76ejfqb255";

        public static UI_Btn_Level_Building_Element_Tip_Icon_Unable CreateInstance()
        {
            return (UI_Btn_Level_Building_Element_Tip_Icon_Unable) UIPackage.CreateObject("PelreroUI", "Btn_Level_Building_Element_Tip_Icon_Unable");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = base.GetControllerAt(0);
            // Unlike UI_Btn_Level_Building_Element_Tip_Icon, the loader here sits at child 0
            // because no image precedes it.
            this.m_Icon = (GLoader) base.GetChildAt(0);
            // Transitions are numbered apart from children, starting at 0.
            this.m_UpToOver = base.GetTransitionAt(0);
            this.m_OverToUp = base.GetTransitionAt(1);
            this.m_OverToDown = base.GetTransitionAt(2);
            this.m_DownToOver = base.GetTransitionAt(3);
            this.m_DownToUp = base.GetTransitionAt(4);
        }
    }
}
