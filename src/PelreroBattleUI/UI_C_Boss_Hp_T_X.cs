/*
 * Exposes a package component whose child 0 is a UI_C_Boss_Hp_T_Y, which in turn holds a
 * UI_C_Boss_Hp_T_Q, giving a nest that ends at UI_C_Boss_Hp. Show and Idle are transitions 0 and
 * 1.
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    
    [Serializable]
    public class UI_C_Boss_Hp_T_X : GComponent
    {
        public UI_C_Boss_Hp_T_Y m_n37;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhvax4b2aj";
        
        public static UI_C_Boss_Hp_T_X CreateInstance()
        {
            return (UI_C_Boss_Hp_T_X)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_Hp_T_X");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n37 = ((UI_C_Boss_Hp_T_Y)(this.GetChildAt(0)));
            this.m_Show = this.GetTransitionAt(0);
            this.m_Idle = this.GetTransitionAt(1);
        }
    }
}
