/*
 * Binds a FairyGUI component whose first child is a UI_C_Boss_17_Show_Loop and whose second is a
 * UI_C_Boss_17_Show_Right_Head, plus two transitions, to fields set by position in
 * ConstructFromXML.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_17_ShowBoss : GComponent
    {
        public UI_C_Boss_17_Show_Loop m_n34;
        public UI_C_Boss_17_Show_Right_Head m_n35;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhnxrvkh";

        public static UI_C_Boss_17_ShowBoss CreateInstance()
        {
            return (UI_C_Boss_17_ShowBoss)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_17_ShowBoss");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n34 = (UI_C_Boss_17_Show_Loop)GetChildAt(0);
            m_n35 = (UI_C_Boss_17_Show_Right_Head)GetChildAt(1);
            // Transition 0 goes to m_Show and transition 1 to m_Idle, so reordering transitions in
            // the package swaps them.
            m_Show = GetTransitionAt(0);
            m_Idle = GetTransitionAt(1);
        }
    }
}
