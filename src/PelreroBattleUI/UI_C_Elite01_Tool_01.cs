/*
 * Wraps the first Elite01 tool graphic, made of four images plus Anim and Show transitions.
 * CreateInstance builds it through UIPackage, and ConstructFromXML binds each part by index after
 * base construction.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Elite01_Tool_01 : GComponent
    {
        public GImage m_n46;
        public GImage m_n47;
        public GImage m_n50;
        public GImage m_n51;
        public Transition m_Anim;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhle405p";

        public static UI_C_Elite01_Tool_01 CreateInstance()
        {
            return (UI_C_Elite01_Tool_01) UIPackage.CreateObject("PelreroBattleUI", "C_Elite01_Tool_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n46 = (GImage) base.GetChildAt(0);
            this.m_n47 = (GImage) base.GetChildAt(1);
            this.m_n50 = (GImage) base.GetChildAt(2);
            this.m_n51 = (GImage) base.GetChildAt(3);
            // Transition 0 is Anim and transition 1 is Show; swapping them in the package swaps
            // what these fields play.
            this.m_Anim = base.GetTransitionAt(0);
            this.m_Show = base.GetTransitionAt(1);
        }
    }
}
