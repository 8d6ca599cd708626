/*
 * Floating information panel for one selected construct. SetConstruct stores the construct in
 * m_construct and rebuilds the list from scratch: a basic section, a next-level section when
 * upgrade text exists, a teleporter section, and then the upgrade button. UpdateUI re-anchors the
 * panel over the construct on screen, and hides it when no construct is set. SetConstruct doesn't
 * make the panel visible; that is left to the caller, except after a successful upgrade.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using Utility.GameSystem.LocalizationSystem;
using UnityEngine;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public class UI_C_ConstructMessage: GComponent
    {
        public GGraph m_IMG_BackGround_0;
        public GList m_List_ConstructMessage;
        public UI_C_TowerMessage_Upgrade m_Btn_Upgrade; 
        public const string URL = "ui://rkteh6xhp5nxb1vb";
        
        /// <summary>
        /// Read by every method here; null means nothing is selected, and both UpdateUI and
        /// SetConstruct then hide the panel.
        /// </summary>
        private Construct m_construct;
        
        public static UI_C_ConstructMessage CreateInstance()
        {
            return (UI_C_ConstructMessage)UIPackage.CreateObject("PelreroBattleUI", "C_ConstructMessage");
        }
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            m_IMG_BackGround_0 = (GGraph)this.GetChildAt(0);
            m_List_ConstructMessage = (GList)this.GetChildAt(1);
            m_Btn_Upgrade = (UI_C_TowerMessage_Upgrade)this.GetChildAt(2);
        }
        
        private Battle Battle => Main.Battle;
        
        public void Show()
        {
	        this.visible = true;
        }
        
        public void Hide()
        {
	        this.visible = false;
        }
        
        public void UpdateUI()
        {
	        if (m_construct == null)
	        {
		        Hide();
		        return;
	        }
	        
	        UpdatePosition();
        }

        public void SetConstruct(Construct construct)
        {
	        m_construct = construct;
	        if (m_construct == null)
	        {
		        Hide();
		        return;
	        }
	        
	        // Rows go back to the pool before rebuilding, so switching constructs doesn't leave
	        // the previous construct's rows behind.
	        m_List_ConstructMessage.RemoveChildrenToPool();
	        SetAttribute();
	        // Only the first upgrade effect entry is tested; when it is non-empty, the next-level
	        // section is added.
	        if (m_construct.Setting.GetLocalUpgradeEffectList()[0] != "")
	        {
		        SetNextLevelAttribute();
	        }
	        if (m_construct.Setting.ConstructType == ConstructTypes.Teleporter)
	        {
		        SetPortal();
	        }

	        m_List_ConstructMessage.ResizeToFit();
	        ReloadButtons();
        }

        private void SetAttribute()
        {
	        ConstructSetting setting = m_construct.Setting;
			
	        Vector3Int size = setting.GetCoveredSize();
	        IEnumerable<(DescriptionTypes type, string text)> localDescription = setting.GetLocalEffect();
			
			var item = m_List_ConstructMessage.AddItemFromPool(UI_C_ConstructMessage_Basic.URL) as UI_C_ConstructMessage_Basic;
			
			item.m_Text_Name.text = setting.GetLocalName();
			item.m_Text_Index.visible = false;
			item.m_Loader_TowerIcon.m_Loader_TowerIcon.url = ResourceManager.Inst.GetTextureUrl(setting.Icon);

			// Fills the x, y and z template variables from the covered size; a size of (2, 1, 3)
			// makes them 2, 1 and 3.
			item.m_Text_Size
				.SetVar("x", $"{size.x}")
				.SetVar("y", $"{size.y}")
				.SetVar("z", $"{size.z}")
				.FlushVars();

			item.m_n23.RemoveChildrenToPool();
			foreach (var description in localDescription)
			{
				var item_1 = item.m_n23.AddItemFromPool("ui://rkteh6xhnb4vb291") as UI_C_ConstructMessage_Basic_Des;
				
				item_1.m_Text_Tip.text = LocalizationHelper.DescriptionTypeToString(description.type);
				item_1.m_Text_Description.text = description.text;
				// Every effect row gets the val variable set to the label of the current
				// rotateConstruct shortcut, so any description that uses val shows the player's
				// binding.
				item_1.m_Text_Description
					.SetVar("val", BattleShortcutSetting.ToStr(Main.Game.Data.systemSetting.setting.rotateConstruct))
					.FlushVars();
			}
			
			if (setting.ConstructType == ConstructTypes.Core)
			{
				var item_2 = item.m_n23.AddItemFromPool("ui://rkteh6xhnb4vb291") as UI_C_ConstructMessage_Basic_Des;
				
				item_2.m_Text_Tip.text = LocalizationHelper.DescriptionTypeToString(DescriptionTypes.Special);
				
				// The core's Special row shows the fly path length when the current wave path type
				// is Fly, and the standard path length otherwise.
				int pathLength = Battle.MonsterLogic.WavePathType == PathTypes.Fly ? Battle.PathLogic.GetPathLength(PathTypes.Fly) : Battle.PathLogic.GetPathLength(PathTypes.Standard);
				item_2.m_Text_Description.text = Utility.GameSystem.LocalizationSystem.LocalizationCenter.GetText("Misc", "LongestPath", "Name") + pathLength.ToString("0");
			}
			
			item.m_n23.ResizeToFit();
        }

        private void SetNextLevelAttribute()
        {
	        IEnumerable<(DescriptionTypes type, string text)> localUpgradeDescription = m_construct.Setting.GetLocalUpgradeEffect();
            
            var item = m_List_ConstructMessage.AddItemFromPool("ui://rkteh6xhj7k4b29v") as UI_C_ConstructMessage_Basic_NextLevel;
            item.m_n44.RemoveChildrenToPool();
            foreach (var upgradeDescription in localUpgradeDescription)
            {
	            var item_1 = item.m_n44.AddItemFromPool("ui://rkteh6xhnb4vb291") as UI_C_ConstructMessage_Basic_Des;
				
	            item_1.m_Text_Tip.text = LocalizationHelper.DescriptionTypeToString(upgradeDescription.type);
	            item_1.m_Text_Description.text = upgradeDescription.text;
            }
			
            item.m_n44.ResizeToFit();
        }

        private void SetPortal()
        {
	        var item = m_List_ConstructMessage.AddItemFromPool("ui://rkteh6xhnb4vb292") as UI_C_ConstructMessage_Portal;
            
            GList portalList = item.m_n37;
            portalList.RemoveChildrenToPool();
	        
            // Always adds sixteen rows, each given its index and the construct so it can set
            // itself up.
            for (int i = 0; i < 16; ++i)
            {
	            var targetItem = portalList.AddItemFromPool("ui://rkteh6xhnb4vb293") as UI_C_ConstructMessage_Portal_Item;
	            targetItem.SetItem(i, m_construct);
            }
        }

        private void ReloadButtons()
        {
	        void SetUpgradeBtn()
	        {
		        // The button is shown only when a money upgrade is allowed; its click handler is
		        // cleared before adding, so a rebuilt panel holds exactly one handler.
		        if (Battle.ConstructLogic.Upgrade_AllowMoneyUpgrade(m_construct))
		        {
				    m_Btn_Upgrade.visible = true;
			        m_Btn_Upgrade.SetUpgradeCost(m_construct.Setting.UpgradeCost);
		            m_Btn_Upgrade.onClick.Clear();
			        m_Btn_Upgrade.onClick.Add(() =>
				    {
					    m_construct.Setting.GetUpgradeTarget(1);
					    
					    var newConstruct = Battle.ConstructLogic.Upgrade_TryUpgradeWithMoney(m_construct);
					    
					    // On success the panel rebinds to the returned construct, which rebuilds
					    // the rows and the button for it; a null result leaves the panel unchanged
					    // and plays a different sound.
					    if (newConstruct != null)
					    {
						    SetConstruct(newConstruct);
						    UICenter.PlaySE("OnUpgradeTurret");
						    Show();
					    }
					    else
					    {
						    UICenter.PlaySE("OnUnavailableClick");
					    }
				    });
			    }
		        else
		        {
			        m_Btn_Upgrade.visible = false;
		        }
	        }

	        SetUpgradeBtn();
        }
        
        private void UpdatePosition()
        {
	        // World Position -> Screen Position
	        var uiPos = Camera.main.WorldToScreenPoint(m_construct.GetCenterPosition());
	        
	        // Screen Position -> UI Local Position (移除 self pivot 與其他座標系影響)
	        uiPos.y = Screen.height - uiPos.y;
	        // y was flipped just above because Unity screen space counts from the bottom and
	        // FairyGUI from the top; GlobalToLocal then maps the point into root coordinates.
	        uiPos = GRoot.inst.GlobalToLocal(uiPos);
	        
	        // Constraint
	        UI_View_BattleMainUI _view = UICenter.View_Battle_Main;
	        // The vertical range runs from the bottom of the top panel to the top of the task bar;
	        // the horizontal range runs from 0 to the left edge of the right-side UI.
	        float screenMaxTop = _view.m_C_TopPanel.position.y + _view.m_C_TopPanel.height;
	        float screenMaxBottom = GRoot.inst.height - _view.m_C_TaskBar.height;
	        
	        int screenMaxLeft = 0;
	        float screenMaxRight = GRoot.inst.width - _view.RightUI_Bound();
	        
	        // The clamps measure the panel's height upward from uiPos.y and half its width to each
	        // side of uiPos.x. Bottom is checked after top and right after left, so when the panel
	        // doesn't fit, the later check wins. Example: with width 200, right bound 1000 and x
	        // 950, 950 + 100 > 1000, so x becomes 900.
	        if (uiPos.y - height < screenMaxTop)
	        {
		        uiPos.y = screenMaxTop + height;
	        }

	        if (uiPos.y > screenMaxBottom)
	        {
		        uiPos.y = screenMaxBottom;
	        }

	        if (uiPos.x - width / 2 < screenMaxLeft)
	        {
		        uiPos.x = width / 2;
	        }

	        if (uiPos.x + width / 2 > screenMaxRight)
	        {
		        uiPos.x = screenMaxRight - width / 2;
	        }

	        position = uiPos;
        }
        

    }
}
