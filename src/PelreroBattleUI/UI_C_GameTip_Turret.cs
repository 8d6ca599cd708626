/*
 * Typed wrapper for the C_GameTip_Turret button. ConstructFromXML reads two controllers, one
 * UI_C_GameTip_Turret_Btn child and four transitions by index after the base has built the
 * component.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_GameTip_Turret : GButton
    {
        public Controller m_button;
        public Controller m_State;
        public UI_C_GameTip_Turret_Btn m_n54;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhroijb2a2";

        public static UI_C_GameTip_Turret CreateInstance()
        {
            return (UI_C_GameTip_Turret)UIPackage.CreateObject("PelreroBattleUI", "C_GameTip_Turret");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_State = GetControllerAt(1);
            // This child class is also used by UI_C_GameTip_Monster, so both tips depend on its
            // layout.
            m_n54 = (UI_C_GameTip_Turret_Btn)GetChildAt(0);
            m_OverToDown = GetTransitionAt(0);
            m_DownToOver = GetTransitionAt(1);
            // Show and Hide are transitions 2 and 3, after the down/over pair.
            m_Show = GetTransitionAt(2);
            m_Hide = GetTransitionAt(3);
        }
    }
}
