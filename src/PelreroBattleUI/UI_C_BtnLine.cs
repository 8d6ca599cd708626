/*
 * Exposes a package component made of two graph children and a single Show transition.
 * CreateInstance creates it through UIPackage, and ConstructFromXML binds the graphs by child
 * index 0 and 1 and Show by transition index 0.
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    
    [Serializable]
    public class UI_C_BtnLine : GComponent
    {
        public GGraph m_n22;
        public GGraph m_n23;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhn5c5139";
        
        public static UI_C_BtnLine CreateInstance()
        {
            return (UI_C_BtnLine)UIPackage.CreateObject("PelreroBattleUI", "C_BtnLine");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n22 = ((GGraph)(this.GetChildAt(0)));
            this.m_n23 = ((GGraph)(this.GetChildAt(1)));
            this.m_Show = this.GetTransitionAt(0);
        }
    }
}
