/*
 * A component binding one image, three text fields (among them m_Text_VarCoin) and show and hide
 * transitions by index in ConstructFromXML. The indices must follow the component's layout order,
 * and text and transition playback are set by callers.
 */
using FairyGUI;

/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

namespace PelreroBattleUI
{
    public class UI_C_NextRound_Endless : GComponent
    {
        public GImage m_n59;
        public GTextField m_n61;
        public GTextField m_n50;
        public GTextField m_Text_VarCoin;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhuqi8b2pi";

        public static UI_C_NextRound_Endless CreateInstance()
        {
            return (UI_C_NextRound_Endless)UIPackage.CreateObject("PelreroBattleUI", "C_NextRound_Endless");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n59 = (GImage)GetChildAt(0);
            m_n61 = (GTextField)GetChildAt(1);
            m_n50 = (GTextField)GetChildAt(2);
            m_Text_VarCoin = (GTextField)GetChildAt(3);
            m_Show = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
        }
    }
}
