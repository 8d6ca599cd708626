/*
 * Binds a FairyGUI button with one controller, one graph child and five transitions to typed
 * fields. CreateInstance builds it from the package, and ConstructFromXML fills the fields by
 * index during that build.
 */
namespace PelreroBattleUI
{
    public class UI_ScrollBar_Recipe_grip : FairyGUI.GButton
    {
        public FairyGUI.Controller m_button;
        public FairyGUI.GGraph m_n0;
        public FairyGUI.Transition m_UpToOver;
        public FairyGUI.Transition m_OverToUp;
        public FairyGUI.Transition m_OverToDown;
        public FairyGUI.Transition m_DownToOver;
        public FairyGUI.Transition m_DownToUp;
        public const string URL = "ui://rkteh6xhtmr312g";
        public static UI_ScrollBar_Recipe_grip CreateInstance()
        {
            return (UI_ScrollBar_Recipe_grip)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "ScrollBar_Recipe_grip");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_button = this.GetControllerAt(0);
            m_n0 = (FairyGUI.GGraph)(this.GetChildAt(0));
            // The transitions are read in the order Up-to-Over, Over-to-Up, Over-to-Down,
            // Down-to-Over, Down-to-Up. A package with another order binds each field to a
            // different state change.
            m_UpToOver = this.GetTransitionAt(0);
            m_OverToUp = this.GetTransitionAt(1);
            m_OverToDown = this.GetTransitionAt(2);
            m_DownToOver = this.GetTransitionAt(3);
            m_DownToUp = this.GetTransitionAt(4);
        }
    }
}
