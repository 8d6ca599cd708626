/*
 * Typed FairyGUI binding for the button placed at child 2 of UI_Btn_ItemBuilding. It holds one
 * controller, one graph child and two transitions, which ConstructFromXML caches by index after
 * the base call builds them.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_ItemBuilding_Down : GButton
    {
        public Controller m_button;
        public GGraph m_C_Down;
        public Transition m_OverToDown;
        public Transition m_DownToOverUp;
        public const string URL = "ui://jsuuai76bomrzb2w1";

        public static UI_Btn_ItemBuilding_Down CreateInstance()
        {
            return (UI_Btn_ItemBuilding_Down) UIPackage.CreateObject("PelreroUI", "Btn_ItemBuilding_Down");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = base.GetControllerAt(0);
            // Child 0 must be a GGraph or this cast throws.
            this.m_C_Down = (GGraph) base.GetChildAt(0);
            this.m_OverToDown = base.GetTransitionAt(0);
            this.m_DownToOverUp = base.GetTransitionAt(1);
        }
    }
}
