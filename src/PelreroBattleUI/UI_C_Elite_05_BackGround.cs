/*
 * Wraps a background component. The base call builds the child list from XML, and the override
 * then caches four images, two nested side panels and two transitions by index. The editor's child
 * and transition order must therefore match these indices.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_05_BackGround:GComponent
    {
        public GImage m_ZL00;
        public GImage m_ZL01;
        public GImage m_ZL02;
        public GImage m_ZL03;
        public UI_C_Elite_05_BackGround_L m_BG_L;
        public UI_C_Elite_05_BackGround_L m_BG_R;
        public Transition m_Show;
        public Transition m_Idle;

        public const string URL = "ui://rkteh6xhixq0b2dr";

        public static UI_C_Elite_05_BackGround CreateInstance()
        {
            return (UI_C_Elite_05_BackGround)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_05_BackGround");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_ZL00 = (GImage)GetChildAt(0);
            m_ZL01 = (GImage)GetChildAt(1);
            m_ZL02 = (GImage)GetChildAt(2);
            m_ZL03 = (GImage)GetChildAt(3);
            // Both sides reuse the same class, so each is a separate instance with its own Bang
            // items and transitions.
            m_BG_L = (UI_C_Elite_05_BackGround_L)GetChildAt(4);
            m_BG_R = (UI_C_Elite_05_BackGround_L)GetChildAt(5);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
