/*
 * Binds a GGraph at child 0, an image at child 1 and two transitions, Show at index 0 and Idle at
 * index 1; UI_C_Boss_20_HpLine_margin keeps it as m_n50. ConstructFromXML assigns them after the
 * base call builds the component.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;

    public class UI_C_Boss_20_HpLine_SIze : FairyGUI.GComponent
    {
        public FairyGUI.GGraph m_n51;
        public FairyGUI.GImage m_n50;
        public FairyGUI.Transition m_Show;
        public FairyGUI.Transition m_Idle;
        public const string URL = "ui://rkteh6xhg6p59y";

        public static UI_C_Boss_20_HpLine_SIze CreateInstance()
        {
            return ((UI_C_Boss_20_HpLine_SIze)(UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_HpLine_SIze")));
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n51 = ((FairyGUI.GGraph)(base.GetChildAt(0)));
            this.m_n50 = ((FairyGUI.GImage)(base.GetChildAt(1)));
            this.m_Show = base.GetTransitionAt(0);
            this.m_Idle = base.GetTransitionAt(1);
        }
    }
}
