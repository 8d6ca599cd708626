/*
 * Binds the line decoration inside an equipment slot: one controller, one graph and the m_Idle
 * transition, which the fragment panel plays on the slot at the battle's next equipment index.
 * ConstructFromXML reads them by index after the base call.
 */
using FairyGUI;

namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_C_FragmentItem_Equip_Line : GComponent
    {
        public Controller m_c1;
        public GGraph m_n67;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhpha2b1zw";

        public static UI_C_FragmentItem_Equip_Line CreateInstance()
        {
            return (UI_C_FragmentItem_Equip_Line)UIPackage.CreateObject("PelreroBattleUI", "C_FragmentItem_Equip_Line");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            m_n67 = (GGraph)GetChildAt(0);
            m_Idle = GetTransitionAt(0);
        }
    }
}
