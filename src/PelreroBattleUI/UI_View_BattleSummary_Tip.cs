/*
 * Binds the tip component's single text child and its one transition to fields when it is built
 * from package data. The summary view holds two of these as m_n69 and m_n70.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public partial class UI_View_BattleSummary_Tip : GComponent
    {
        public GTextField m_n69;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhdv9tb2oe";

        public static UI_View_BattleSummary_Tip CreateInstance()
        {
            return (UI_View_BattleSummary_Tip)UIPackage.CreateObject("PelreroBattleUI", "View_BattleSummary_Tip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n69 = (GTextField)GetChildAt(0);
            m_Idle = GetTransitionAt(0);
        }
    }
}
