/*
 * Binds a component with a left-prefixed and a right-prefixed group. Each group has three images
 * plus a UI_C_Boss_21_Pop_L or UI_C_Boss_21_Pop_R sub-component, and two transitions sit alongside
 * them. All of these are read by index after the base class builds the XML.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_21_Dhead : GComponent
    {
        public GImage m_Dhead_L00;
        public UI_C_Boss_21_Pop_L m_Dhead_LT;
        public GImage m_Dhead_L01;
        public GImage m_Dhead_L02;
        public GImage m_Dhead_R00;
        public UI_C_Boss_21_Pop_R m_Dhead_RT;
        public GImage m_Dhead_R01;
        public GImage m_Dhead_R02;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhj33ub1wu";

        public static UI_C_Boss_21_Dhead CreateInstance()
        {
            return (UI_C_Boss_21_Dhead)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_21_Dhead");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Dhead_L00 = (GImage)GetChildAt(0);
            // Slots 1 and 5 must be created as the Pop_L and Pop_R classes, so those package items
            // need their class bindings in place before this component is built.
            m_Dhead_LT = (UI_C_Boss_21_Pop_L)GetChildAt(1);
            m_Dhead_L01 = (GImage)GetChildAt(2);
            m_Dhead_L02 = (GImage)GetChildAt(3);
            m_Dhead_R00 = (GImage)GetChildAt(4);
            m_Dhead_RT = (UI_C_Boss_21_Pop_R)GetChildAt(5);
            m_Dhead_R01 = (GImage)GetChildAt(6);
            m_Dhead_R02 = (GImage)GetChildAt(7);
            // Show is index 0 and Idle is index 1, the same order as in the Pop components this
            // one contains.
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
