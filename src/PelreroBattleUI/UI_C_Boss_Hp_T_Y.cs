/*
 * Middle level of the nest: child 0 is cast to UI_C_Boss_Hp_T_Q, while UI_C_Boss_Hp_T_X holds this
 * type as its child 0. Show and Idle bind to transitions 0 and 1 after the base XML build.
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    
    [Serializable]
    public class UI_C_Boss_Hp_T_Y : GComponent
    {
        public UI_C_Boss_Hp_T_Q m_n37;
        public Transition m_Show;
        public Transition m_Idle;
        public const string URL = "ui://rkteh6xhjtnwb29a";
        
        public static UI_C_Boss_Hp_T_Y CreateInstance()
        {
            return (UI_C_Boss_Hp_T_Y)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_Hp_T_Y");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n37 = ((UI_C_Boss_Hp_T_Q)(this.GetChildAt(0)));
            this.m_Show = this.GetTransitionAt(0);
            this.m_Idle = this.GetTransitionAt(1);
        }
    }
}
