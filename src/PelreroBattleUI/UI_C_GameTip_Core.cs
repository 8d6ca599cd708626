/*
 * Binds the core game tip button: a button controller, a state controller, the nested
 * UI_C_GameTip_Core_Btn and transitions for pressing, showing and hiding. ConstructFromXML reads
 * each by index after the base call, so the package layout fixes their order.
 */
using FairyGUI;

using Pelrero;
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;
    
    public class UI_C_GameTip_Core : GButton
    {
        public Controller m_button;
        public Controller m_State;
        public UI_C_GameTip_Core_Btn m_Tooltip_CoreTip;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhp9slb25j";

        public static UI_C_GameTip_Core CreateInstance()
        {
            return (UI_C_GameTip_Core)UIPackage.CreateObject("PelreroBattleUI", "C_GameTip_Core");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_State = GetControllerAt(1);
            // Child 0 must be bound to UI_C_GameTip_Core_Btn, or this cast throws.
            m_Tooltip_CoreTip = (UI_C_GameTip_Core_Btn)GetChildAt(0);
            m_OverToDown = GetTransitionAt(0);
            m_DownToOver = GetTransitionAt(1);
            m_Show = GetTransitionAt(2);
            m_Hide = GetTransitionAt(3);
        }
    }
}
