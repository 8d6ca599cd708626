/*
 * Binds a FairyGUI component of two UI_C_Boss_17_ShowBoss_Left children, then two
 * UI_C_Boss_17_ShowBoss children, plus the transitions stored as m_Show and m_Stop.
 * ConstructFromXML reads all of them by position.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_17_LoopBossShow : GComponent
    {
        public UI_C_Boss_17_ShowBoss_Left m_n62;
        public UI_C_Boss_17_ShowBoss_Left m_n59;
        public UI_C_Boss_17_ShowBoss m_n61;
        public UI_C_Boss_17_ShowBoss m_n33;
        public Transition m_Show;
        public Transition m_Stop;
        public const string URL = "ui://rkteh6xhnxrvko";

        public static UI_C_Boss_17_LoopBossShow CreateInstance()
        {
            return (UI_C_Boss_17_LoopBossShow)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_17_LoopBossShow");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Indices 0 and 1 must be the left-hand type and indices 2 and 3 the other type; the
            // numbers in the field names do not follow child order.
            m_n62 = (UI_C_Boss_17_ShowBoss_Left)GetChildAt(0);
            m_n59 = (UI_C_Boss_17_ShowBoss_Left)GetChildAt(1);
            m_n61 = (UI_C_Boss_17_ShowBoss)GetChildAt(2);
            m_n33 = (UI_C_Boss_17_ShowBoss)GetChildAt(3);
            m_Show = GetTransitionAt(0);
            m_Stop = GetTransitionAt(1);
        }
    }
}
