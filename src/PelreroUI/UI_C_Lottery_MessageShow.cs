/*
 * Fills the lottery message panel with details of a drawn reward. The m_MessageShow controller
 * switches between three pages: index 0 for plug-ins and custom platform materials, 1 for
 * equipment, and 2 for big prizes and the cross reveal. ConstructFromXML binds the children, the
 * controller and the transitions by their position in the package layout, and
 * ConstructFromResource then hides the panel. Each SetMessageBox overload selects its page first
 * and then writes names, icons or effect rows. None of them sets visible or plays the m_PlugIn,
 * m_Equipment or m_BigPrize transitions.
 */
using UnityEngine;
using Utility.GameSystem.LocalizationSystem;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;
using Pelrero.EquipmentSystem;
using Pelrero.Gameplay;
using Pelrero.ConstructSystem;

namespace PelreroUI
{
	public partial class UI_C_Lottery_MessageShow : GComponent
	{
		public Controller  m_MessageShow;
		public GImage m_n66;
		public GImage m_n67;
		public GGraph m_n69;
		public GImage m_n65;
		public GGraph m_n63;
		public GTextField m_Text_PlugIn_Name;
		public GList m_List_Plugin_Effect;
		public GImage m_n60;
		public GLoader m_Loader_Equipment;
		public GTextField m_Text_Equipment_Name;
		public GList m_List_Equip_Effects;
		public GImage m_n59;
		public UI_C_Lottery_MessageShow_BigPrize_Item m_Loader_BigPrize;
		public GTextField m_Text_BigPrize_Name;
		public GTextField m_Text_BigPrize_Effect0;
		public Transition m_PlugIn;
		public Transition m_Equipment;
		public Transition m_BigPrize;

		public const string URL = "ui://jsuuai76hf0j16a";

		public static UI_C_Lottery_MessageShow CreateInstance()
		{
			// The cast works only if the package object with this name is created as this class.
			return (UI_C_Lottery_MessageShow)UIPackage.CreateObject("PelreroUI", "C_Lottery_MessageShow");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// These indices follow the child, controller and transition order saved in the
			// package. If the children are reordered without changing these numbers, the casts
			// throw or bind the wrong element.
			m_MessageShow = GetControllerAt(0);
			m_n66 = (GImage)GetChildAt(0);
			m_n67 = (GImage)GetChildAt(1);
			m_n69 = (GGraph)GetChildAt(2);
			m_n65 = (GImage)GetChildAt(3);
			m_n63 = (GGraph)GetChildAt(4);
			m_Text_PlugIn_Name = (GTextField)GetChildAt(5);
			m_List_Plugin_Effect = (GList)GetChildAt(6);
			m_n60 = (GImage)GetChildAt(7);
			m_Loader_Equipment = (GLoader)GetChildAt(8);
			m_Text_Equipment_Name = (GTextField)GetChildAt(9);
			m_List_Equip_Effects = (GList)GetChildAt(10);
			m_n59 = (GImage)GetChildAt(11);
			m_Loader_BigPrize = (UI_C_Lottery_MessageShow_BigPrize_Item)GetChildAt(12);
			m_Text_BigPrize_Name = (GTextField)GetChildAt(13);
			m_Text_BigPrize_Effect0 = (GTextField)GetChildAt(14);
			m_PlugIn = GetTransitionAt(0);
			m_Equipment = GetTransitionAt(1);
			m_BigPrize = GetTransitionAt(2);
		}

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // The panel starts hidden, and none of the SetMessageBox methods shows it.
            base.visible = false;
        }


        /// <summary>
        /// Equipment page: the icon comes from ResourceManager by the setting's Icon. The effect
        /// list gets one row per pair from GetLocalDescriptions(true), with the first item turned
        /// into a label by DescriptionTypeToString.
        /// </summary>
        public void SetMessageBox(EquipmentSetting setting)
        {
            this.m_MessageShow.selectedIndex = 1;
            this.m_Loader_Equipment.url = ResourceManager.Inst.GetTextureUrl(setting.Icon);
            this.m_Text_Equipment_Name.text = setting.GetLocalName();
            // Rows from an earlier reward go back to the pool first, so they don't pile up. With
            // no descriptions, the list is left empty.
            this.m_List_Equip_Effects.RemoveChildrenToPool();
            foreach (var item in setting.GetLocalDescriptions(true))
            {
                // The item created from UI_C_Equipment_Effect.URL must be of that class, or the
                // as-cast gives null.
                var child = this.m_List_Equip_Effects.AddItemFromPool(UI_C_Equipment_Effect.URL) as UI_C_Equipment_Effect;
                child.m_Text_Tip.text = LocalizationHelper.DescriptionTypeToString(item.Item1);
                child.m_Text_Equipment_Effect.text = item.Item2;
            }
        }

        /// <summary>
        /// Plug-in page: it adds at most two rows, positive first and then negative, and each only
        /// when its setting reports IsAvailable. If neither is available, the list stays empty.
        /// </summary>
        public void SetMessageBox(SystemPluginSetting setting)
        {
            this.m_MessageShow.selectedIndex = 0;
            this.m_Text_PlugIn_Name.text = setting.GetLocalName();
            this.m_List_Plugin_Effect.RemoveChildrenToPool();
            if (setting.PositiveEffectSetting.IsAvailable)
            {
                SetPluginEffect(setting.PositiveEffectSetting);
            }
            if (setting.NegativeEffectSetting.IsAvailable)
            {
                SetPluginEffect(setting.NegativeEffectSetting);
            }
        }


        /// <summary>
        /// This reuses the plug-in page to show only the construct's name. The effect list is
        /// cleared and nothing is added.
        /// </summary>
        public void SetMessageBox(CustomPlatformMaterialSetting setting)
        {
            this.m_MessageShow.selectedIndex = 0;
            this.m_Text_PlugIn_Name.text = setting.ConstructSetting.GetLocalName();
            this.m_List_Plugin_Effect.RemoveChildrenToPool();
        }


        /// <summary>
        /// Adds one row to the plug-in effect list. Wave-timed effects select state 0 and get the
        /// localized duration text with val filled from GetLocalDuration. Any other duration type
        /// selects state 1 and leaves m_Text_Time unchanged. The description is set in both cases.
        /// </summary>
        private void SetPluginEffect(SystemPluginEffectSetting setting)
        {
            var itm = this.m_List_Plugin_Effect.AddItemFromPool(UI_C_Lottery_MessageShow_Plugin_Effect.URL) as UI_C_Lottery_MessageShow_Plugin_Effect;
            if (setting.DurationType == SystemPluginEffectDurationTypes.Wave)
            {
                itm.m_State.SetSelectedIndex(0);
                // The template text must be set before SetVar, so FlushVars puts the duration into
                // the new template.
                itm.m_Text_Time.text = LocalizationCenter.GetText("Misc", "PluginEffect_Duration", "Name");
                itm.m_Text_Time.SetVar("val", setting.GetLocalDuration()).FlushVars();
            }
            else
            {
                itm.m_State.SetSelectedIndex(1);
            }
            itm.m_Text_Effect.text = setting.GetLocalDescription();
        }

        /// <summary>
        /// Big-prize page: the effect line is element 1 of GetLocalDesc(), so that result needs at
        /// least two entries.
        /// </summary>
        public void SetMessageBox(GameUpgradeSetting setting)
        {
            this.m_MessageShow.selectedIndex = 2;
            // This loader belongs to the nested big-prize item component, not to this panel.
            this.m_Loader_BigPrize.m_Loader_BigPrize.url = ResourceManager.Inst.GetTextureUrl(setting.Icon);
            this.m_Text_BigPrize_Name.text = setting.GetLocalName();
            this.m_Text_BigPrize_Effect0.text = setting.GetLocalDesc()[1];
        }
        /// <summary>
        /// The same big-prize page, filled from the game-wide CrossRevealIcon and fixed
        /// Misc/CrossReveal localization keys instead of a setting object.
        /// </summary>
        public void SetMessageBox_CrossReveal()
        {
            this.m_MessageShow.selectedIndex = 2;
            this.m_Loader_BigPrize.m_Loader_BigPrize.url = ResourceManager.Inst.GetTextureUrl(Main.Game.Setting.CrossRevealIcon);
            this.m_Text_BigPrize_Name.text = LocalizationCenter.GetText("Misc", "CrossReveal", "Name");
            this.m_Text_BigPrize_Effect0.text = LocalizationCenter.GetText("Misc", "CrossReveal", "Title");
        }
    }
}
