/*
 * Binds the next-round timer's image, text fields and Show/Hide transitions by their index in the
 * package definition and adds no logic. The monster panel holds it as m_C_Timer next to
 * transitions such as BossToTimer and TimerToEndless that move between the timer and the other
 * views.
 */
using FairyGUI;

namespace PelreroBattleUI
{
    public class UI_C_NextRound_Timer : GComponent
    {
        public GImage m_n4;
        public GTextField m_n1;
        public GTextField m_Text_Timer;
        public GTextField m_Text_Timer_dec;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhvf38b2p7";

        public static UI_C_NextRound_Timer CreateInstance()
        {
            return (UI_C_NextRound_Timer)UIPackage.CreateObject("PelreroBattleUI", "C_NextRound_Timer");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n4 = (GImage)base.GetChildAt(0);
            m_n1 = (GTextField)base.GetChildAt(1);
            m_Text_Timer = (GTextField)base.GetChildAt(2);
            m_Text_Timer_dec = (GTextField)base.GetChildAt(3);
            m_Show = base.GetTransitionAt(0);
            m_Hide = base.GetTransitionAt(1);
        }
    }
}
