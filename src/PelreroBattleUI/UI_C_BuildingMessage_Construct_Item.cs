/*
 * Row used by UI_C_BuildingMessage_Construct: child 0 becomes m_Text_Character, which receives the
 * effect content, and child 1 becomes m_Text_Tip, which receives the localized description-type
 * label. Binding is by index, so child order in the package matters.
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    
    [Serializable]
    public class UI_C_BuildingMessage_Construct_Item : GComponent
    {
        public GTextField m_Text_Character;
        public GTextField m_Text_Tip;
        public const string URL = "ui://rkteh6xho6a1b26j";
        
        public static UI_C_BuildingMessage_Construct_Item CreateInstance()
        {
            return (UI_C_BuildingMessage_Construct_Item)UIPackage.CreateObject("PelreroBattleUI", "C_BuildingMessage_Construct_Item");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Text_Character = ((GTextField)(this.GetChildAt(0)));
            this.m_Text_Tip = ((GTextField)(this.GetChildAt(1)));
        }
    }
}
