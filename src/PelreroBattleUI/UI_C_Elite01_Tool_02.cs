/*
 * Wraps the second Elite01 tool graphic, made of four images plus Anim and Show transitions.
 * CreateInstance builds it through UIPackage, and ConstructFromXML binds each part by index after
 * base construction.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Elite01_Tool_02 : GComponent
    {
        public GImage m_n79;
        public GImage m_n63;
        public GImage m_n64;
        public GImage m_n65;
        public Transition m_Anim;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhle405q";

        public static UI_C_Elite01_Tool_02 CreateInstance()
        {
            return (UI_C_Elite01_Tool_02) UIPackage.CreateObject("PelreroBattleUI", "C_Elite01_Tool_02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n79 = (GImage) base.GetChildAt(0);
            this.m_n63 = (GImage) base.GetChildAt(1);
            this.m_n64 = (GImage) base.GetChildAt(2);
            this.m_n65 = (GImage) base.GetChildAt(3);
            // Transition 0 is Anim and transition 1 is Show; swapping them in the package swaps
            // what these fields play.
            this.m_Anim = base.GetTransitionAt(0);
            this.m_Show = base.GetTransitionAt(1);
        }
    }
}
