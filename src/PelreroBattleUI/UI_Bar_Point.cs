/*
 * Binds a component with one UI_Point_Slime_Y child and Show and Idle transitions. CreateInstance
 * creates it from the package and ConstructFromXML fills the fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_Bar_Point : GComponent
    {
        public UI_Point_Slime_Y m_n5;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhle408c";

        public static UI_Bar_Point CreateInstance()
        {
            return (UI_Bar_Point)UIPackage.CreateObject("PelreroBattleUI", "Bar_Point");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n5 = (UI_Point_Slime_Y)this.GetChildAt(0);
            // Transitions are looked up by index: 0 is taken as Show and 1 as Idle.
            this.m_Show = this.GetTransitionAt(0);
            this.m_Idle = this.GetTransitionAt(1);
        }
    }
}
