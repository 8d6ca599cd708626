// FairyGUI binding of PelreroUI component C_Config_GameSetting (game option switches; missing from the sources), written from this game's callers.
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;
using Utility.GameSystem.LocalizationSystem;

namespace PelreroUI
{
	public class UI_C_Config_GameSetting : GComponent
	{
		public GGraph m_n90;
		public GTextField m_n91;
		public GList m_List_GameSetting;
		public const string URL = "ui://jsuuai76uqi8b2on";

		public static UI_C_Config_GameSetting CreateInstance()
		{
			return (UI_C_Config_GameSetting)UIPackage.CreateObject("PelreroUI", "C_Config_GameSetting");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n90 = (GGraph)GetChildAt(0);
			m_n91 = (GTextField)GetChildAt(1);
			m_List_GameSetting = (GList)GetChildAt(2);
		}

		/// <summary>
		/// Looked up on each access, so click handlers write to whatever setting object is current
		/// at the time of the click.
		/// </summary>
		SystemConfig m_Config => Main.Game.Data.systemSetting;

		/// <summary>
		/// Snapshot of seven option flags taken by Init, from which DrawList draws. Clearing it
		/// first lets Init run again without Add throwing on duplicate keys.
		/// </summary>
		readonly Dictionary<ConfigLoaderManager.SettingLabel, bool> SettingDict = new Dictionary<ConfigLoaderManager.SettingLabel, bool>();

		public void Init()
		{
			SettingDict.Clear();
			SettingDict.Add(ConfigLoaderManager.SettingLabel.playBossCg, m_Config.playBossCg);
			SettingDict.Add(ConfigLoaderManager.SettingLabel.displayHotkeyTip, m_Config.displayHotkeyTip);
			SettingDict.Add(ConfigLoaderManager.SettingLabel.displayGameWarning, m_Config.displayGameWarning);
			SettingDict.Add(ConfigLoaderManager.SettingLabel.autoCloseMergeUI, m_Config.autoCloseMergeUI);
			SettingDict.Add(ConfigLoaderManager.SettingLabel.displayHUD, m_Config.displayHUD);
			SettingDict.Add(ConfigLoaderManager.SettingLabel.displayTaskbarText, m_Config.displayTaskbarText);
			SettingDict.Add(ConfigLoaderManager.SettingLabel.displayMonsterHud, m_Config.displayMonsterHud);
		}

		public void DrawList()
		{
			// Returns the previous rows to the pool, then adds one row per snapshot entry.
			m_List_GameSetting.RemoveChildrenToPool();
			foreach (var pair in SettingDict)
			{
				var key = pair.Key;
				var itemUI = (UI_C_Config_Base_GameSetting)m_List_GameSetting.AddItemFromPool(UI_C_Config_Base_GameSetting.URL);
				// The text key is built from the enum name; displayHUD, for example, gives
				// "config_displayHUD".
				itemUI.m_Text_title.text = LocalizationCenter.GetText("Misc", "config_" + key, "Name");

				var url = ConfigLoaderManager.Inst.GetLoaderTextureUrl(key);
				// Only autoCloseMergeUI treats its preview url as a Resources video clip; every
				// other option loads it directly into the loader.
				if (key == ConfigLoaderManager.SettingLabel.autoCloseMergeUI)
					itemUI.SetLoader_VideoClip(url);
				else
					itemUI.m_Loader_Video.m_Loader_Video.url = url;

				// A toggle writes to the setting by the enum's name, such as "playBossCg", but
				// does not update SettingDict. A DrawList without a new Init therefore shows the
				// values read at the last Init. The handler is cleared first because the rows come
				// from the pool.
				itemUI.m_Btn_Show.Init(pair.Value);
				itemUI.m_Btn_Show.onChanged.Clear();
				itemUI.m_Btn_Show.onChanged.Add(() =>
				{
					m_Config.SetCheckBox(key.ToString(), itemUI.m_Btn_Show.selected);
				});
			}
			// Sizes the list to fit the rows that were just added.
			m_List_GameSetting.ResizeToFit();
		}
	}
}
