/*
 * Fills a list of per-wave target slots for the battle preparation view. SetData adds one pooled
 * slot per dictionary entry and wires it to the parent view with its wave. It shows the wave's
 * current plugin count and limit from the game's BattlePrepare, then adds that wave's fragments.
 * SetData appends without clearing, so Clear is called first when refilling.
 */
using System.Collections.Generic;
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.Gameplay;
using Pelrero.FragmentSystem;

namespace UIPackage_Main
{
	public partial class UI_C_PluginFragment_Target : GComponent
	{
		public GList m_List_TargetSlot;
		public const string URL = "ui://y3kotzkft5nf10";

		public static UI_C_PluginFragment_Target CreateInstance()
		{
			return (UI_C_PluginFragment_Target)UIPackage.CreateObject("UIPackage_Main", "C_PluginFragment_Target");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_List_TargetSlot = (GList)GetChildAt(0);
		}
		private BattlePrepare BattlePrepare => Main.Game.BattlePrepare;

		public void Clear()
		{
			// Each slot's fragment list is emptied before the slot goes back to the pool, so a
			// slot reused later starts with no fragments.
			for (int i = 0; i < m_List_TargetSlot.numChildren; ++i)
			{
				((UI_C_PluginFragment_TargetSlot)m_List_TargetSlot.GetChildAt(i)).Clear();
			}
			m_List_TargetSlot.RemoveChildrenToPool();
		}
		public void SetData(UI_View_BattlePrepare parent, IDictionary<int, List<SystemPluginFragment>> data)
		{
			foreach (var kv in data)
			{
				int wave = kv.Key;
				List<SystemPluginFragment> fragments = kv.Value;
				// Slots appear in the dictionary's enumeration order; the URL is the slot
				// component's own URL.
				UI_C_PluginFragment_TargetSlot target = (UI_C_PluginFragment_TargetSlot)m_List_TargetSlot.AddItemFromPool("ui://y3kotzkft5nf11");
				target.Init(parent, wave);
				target.SetWave(wave);
				target.SetPluginNumber(BattlePrepare.PluginFragment_GetWavePluginNumber(wave), BattlePrepare.PluginFragment_GetWavePluginLimit(wave));
				foreach (SystemPluginFragment fragment in fragments)
				{
					target.AddFragment(fragment);
				}
			}
		}
	}
}
