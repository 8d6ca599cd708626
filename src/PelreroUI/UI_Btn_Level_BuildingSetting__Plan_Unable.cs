/*
 * Typed FairyGUI binding for a button variant with two graph children around one text field, one
 * controller and five transitions. Each is cached by position in ConstructFromXML after the base
 * call creates them.
 */
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_Btn_Level_BuildingSetting__Plan_Unable : GButton
    {
        public Controller m_button;
        public GGraph m_n120;
        public GTextField m_n122;
        public GGraph m_n123;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToSelectedOver;
        public Transition m_SelecteOverToOver;
        public Transition m_DownToUp;
        public const string URL = "ui://jsuuai76ejfqb259";

        public static UI_Btn_Level_BuildingSetting__Plan_Unable CreateInstance()
        {
            // As with UI_Btn_Level_BuildingSetting__Plan, the item name keeps a space where the
            // class name has a second underscore, and the cast throws if another type is created.
            return (UI_Btn_Level_BuildingSetting__Plan_Unable) UIPackage.CreateObject("PelreroUI", "Btn_Level_BuildingSetting_ Plan_Unable");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = base.GetControllerAt(0);
            // Children 0 and 2 are graphs, and child 1 is text.
            this.m_n120 = (GGraph) base.GetChildAt(0);
            this.m_n122 = (GTextField) base.GetChildAt(1);
            this.m_n123 = (GGraph) base.GetChildAt(2);
            this.m_UpToOver = base.GetTransitionAt(0);
            this.m_OverToUp = base.GetTransitionAt(1);
            this.m_OverToSelectedOver = base.GetTransitionAt(2);
            this.m_SelecteOverToOver = base.GetTransitionAt(3);
            this.m_DownToUp = base.GetTransitionAt(4);
        }
    }
}
