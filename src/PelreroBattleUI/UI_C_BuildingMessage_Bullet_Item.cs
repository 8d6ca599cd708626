/*
 * Typed wrapper for a package component with one text field, bound from child index 0 into m_n0
 * after the base XML build; CreateInstance creates it by package and component name.
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    
    [Serializable]
    public class UI_C_BuildingMessage_Bullet_Item : GComponent
    {
        public GTextField m_n0;
        public const string URL = "ui://rkteh6xhq319a4";
        
        public static UI_C_BuildingMessage_Bullet_Item CreateInstance()
        {
            return (UI_C_BuildingMessage_Bullet_Item)UIPackage.CreateObject("PelreroBattleUI", "C_BuildingMessage_Bullet_Item");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n0 = ((GTextField)(this.GetChildAt(0)));
        }
    }
}
