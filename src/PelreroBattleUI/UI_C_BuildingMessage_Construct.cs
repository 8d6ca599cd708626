/*
 * Lists a construct setting's localized effects as rows in a pooled list, one
 * UI_C_BuildingMessage_Construct_Item per effect. Each row's tip text comes from the effect's
 * description type and its main text from the content. UI_C_BuildingMessage calls SetConstruct for
 * constructs that are not turrets.
 */
namespace PelreroBattleUI
{
    using System;
    using System.Collections.Generic;
    using FairyGUI;
    using UnityEngine;
    using Utility.GameSystem.LocalizationSystem;
    using Pelrero;
    using Pelrero.ConstructSystem;
    
    [Serializable]
    public class UI_C_BuildingMessage_Construct : GComponent
    {
        public GImage m_Img_Line2;
        public GList m_List_cur;
        public const string URL = "ui://rkteh6xho6a1b26i";
        
        public static UI_C_BuildingMessage_Construct CreateInstance()
        {
            return (UI_C_BuildingMessage_Construct)UIPackage.CreateObject("PelreroBattleUI", "C_BuildingMessage_Construct");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Img_Line2 = ((GImage)(this.GetChildAt(0)));
            this.m_List_cur = ((GList)(this.GetChildAt(1)));
        }
        
        public void SetConstruct(ConstructSetting setting)
        {
            // An empty effect sequence leaves the list empty apart from the upgrade row below; the
            // list is cleared on every call, so rows never accumulate across calls.
            IEnumerable<(DescriptionTypes type, string content)> effect = setting.GetLocalEffect();
            m_List_cur.RemoveChildrenToPool();
            foreach ((DescriptionTypes type, string content) in effect)
            {
                UI_C_BuildingMessage_Construct_Item effectItem = this.m_List_cur.AddItemFromPool("ui://rkteh6xho6a1b26j") as UI_C_BuildingMessage_Construct_Item;
                effectItem.m_Text_Tip.text = LocalizationHelper.DescriptionTypeToString(type);
                effectItem.m_Text_Character.text = content;
            }
            // Constructs that always upgrade get one extra row after the effects, tagged with the
            // positive description type and a localized can-upgrade text.
            if (setting.AlwaysUpgrade)
            {
                UI_C_BuildingMessage_Construct_Item upgradeItem = this.m_List_cur.AddItemFromPool("ui://rkteh6xho6a1b26j") as UI_C_BuildingMessage_Construct_Item;
                upgradeItem.m_Text_Tip.text = LocalizationHelper.DescriptionTypeToString(DescriptionTypes.Positive);
                upgradeItem.m_Text_Character.text = LocalizationCenter.GetText("Misc", "CanUpgrade", "Name");
            }
        }
    }
}
