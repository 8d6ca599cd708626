/*
 * Binds a two-graph package component with Show and Hide transitions. CreateInstance builds it
 * from the package, and ConstructFromXML assigns the graphs from child indices 0 and 1 and the
 * transitions from indices 0 (Show) and 1 (Hide).
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    
    [Serializable]
    public class UI_C_Btn_Plugin_Select_Line : GComponent
    {
        public GGraph m_n18;
        public GGraph m_n19;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhrzckb27c";
        
        public static UI_C_Btn_Plugin_Select_Line CreateInstance()
        {
            return (UI_C_Btn_Plugin_Select_Line)UIPackage.CreateObject("PelreroBattleUI", "C_Btn_Plugin_Select_Line");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n18 = ((GGraph)(this.GetChildAt(0)));
            this.m_n19 = ((GGraph)(this.GetChildAt(1)));
            this.m_Show = this.GetTransitionAt(0);
            this.m_Hide = this.GetTransitionAt(1);
        }
    }
}
