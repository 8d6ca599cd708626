/*
 * Binds a FairyGUI button with one controller and one graph child, and no transitions.
 * CreateInstance builds it from the package, and ConstructFromXML fills both fields by index
 * during that build.
 */
namespace PelreroBattleUI
{
    public class UI_ScrollBar_Vertical_grip : FairyGUI.GButton
    {
        public FairyGUI.Controller m_button;
        public FairyGUI.GGraph m_n3;

        public const string URL = "ui://rkteh6xhshyyb1zq";

        public static UI_ScrollBar_Vertical_grip CreateInstance()
        {
            return (UI_ScrollBar_Vertical_grip)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "ScrollBar_Vertical_grip");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = this.GetControllerAt(0);
            m_n3 = (FairyGUI.GGraph)(this.GetChildAt(0));
        }
    }
}
