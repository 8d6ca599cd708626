/*
 * Binds one image and the show and idle transitions of the building component that
 * UI_C_BossHp_Elite_07 holds four of, as children 13 to 16 of that panel.
 */
using UnityEngine;
using FairyGUI;

namespace PelreroBattleUI
{
    public class UI_C_BossHp_Elite_07_Building : GComponent
    {
        public GImage m_n15;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhk581hs";

        public static UI_C_BossHp_Elite_07_Building CreateInstance()
        {
            return (UI_C_BossHp_Elite_07_Building)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_07_Building");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base call must run first, because it creates the child and transitions that the
            // index lookups below read.
            base.ConstructFromXML(xml);
            m_n15 = (GImage)GetChildAt(0);
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
