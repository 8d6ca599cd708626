/*
 * A button-based component holding a graph background and a loader; UI_C_BuildingMessage sets that
 * loader's url to show the selected construct's icon. ConstructFromXML binds the background from
 * child 0 and the loader from child 1.
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    
    [Serializable]
    public class UI_C_BuildingMessage_Loader_Icon : GButton
    {
        public GGraph m_BackGround;
        public GLoader m_Loader_TowerIcon;
        public const string URL = "ui://rkteh6xhkzceb2mu";
        
        public static UI_C_BuildingMessage_Loader_Icon CreateInstance()
        {
            return (UI_C_BuildingMessage_Loader_Icon)UIPackage.CreateObject("PelreroBattleUI", "C_BuildingMessage_Loader_Icon");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_BackGround = ((GGraph)(this.GetChildAt(0)));
            this.m_Loader_TowerIcon = ((GLoader)(this.GetChildAt(1)));
        }
    }
}
