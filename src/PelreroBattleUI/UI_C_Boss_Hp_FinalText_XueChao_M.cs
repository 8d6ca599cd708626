/*
 * Holds a two-image package component: CreateInstance loads it by package and component name, and
 * ConstructFromXML, after the base build, stores child 0 in m_n16 and child 1 in m_n63.
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    
    [Serializable]
    public class UI_C_Boss_Hp_FinalText_XueChao_M : GComponent
    {
        public GImage m_n16;
        public GImage m_n63;
        public const string URL = "ui://rkteh6xhp9slb24n";
        
        public static UI_C_Boss_Hp_FinalText_XueChao_M CreateInstance()
        {
            return (UI_C_Boss_Hp_FinalText_XueChao_M)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_Hp_FinalText_XueChao_M");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n16 = ((GImage)(this.GetChildAt(0)));
            this.m_n63 = ((GImage)(this.GetChildAt(1)));
        }
    }
}
