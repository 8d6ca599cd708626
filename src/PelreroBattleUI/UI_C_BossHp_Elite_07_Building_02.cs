/*
 * Binds one image and the show and idle transitions of the building component that
 * UI_C_BossHp_Elite_07 places four of, as its children 1 to 4.
 */
using UnityEngine;
using FairyGUI;

namespace PelreroBattleUI
{
    public class UI_C_BossHp_Elite_07_Building_02 : GComponent
    {
        public GImage m_n3;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhk581ht";

        public static UI_C_BossHp_Elite_07_Building_02 CreateInstance()
        {
            return (UI_C_BossHp_Elite_07_Building_02)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_07_Building_02");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base call must run first, because it creates the child and transitions read by
            // index below; the indices follow the component's order.
            base.ConstructFromXML(xml);
            m_n3 = (GImage)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
