/*
 * Exposes a package component whose only bound child, index 0, is a UI_C_Boss_Hp, along with Show
 * and Idle transitions at indices 0 and 1. UI_C_Boss_Hp_T_Y nests this type as its own child.
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    
    [Serializable]
    public class UI_C_Boss_Hp_T_Q : GComponent
    {
        public UI_C_Boss_Hp m_n37;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhvax4b2ak";
        
        public static UI_C_Boss_Hp_T_Q CreateInstance()
        {
            return (UI_C_Boss_Hp_T_Q)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_Hp_T_Q");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n37 = ((UI_C_Boss_Hp)(this.GetChildAt(0)));
            this.m_Show = this.GetTransitionAt(0);
            this.m_Idle = this.GetTransitionAt(1);
        }
    }
}
