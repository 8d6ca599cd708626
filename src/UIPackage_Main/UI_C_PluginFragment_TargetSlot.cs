/*
 * Acts as one wave's drop target: it shows the wave number and plugin count, lists the fragments
 * assigned to the wave, and forwards drops and clicks to the battle preparation view. Init must
 * run before fragments are clicked or dropped, because both handlers read the view it stores.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.FragmentSystem;

namespace UIPackage_Main
{
	public partial class UI_C_PluginFragment_TargetSlot : GComponent
	{
		public GGraph m_n3;
		public GTextField m_Text_Wave;
		public GTextField m_Text_Limit;
		public GList m_List_Fragment;
		public const string URL = "ui://y3kotzkft5nf11";

		public static UI_C_PluginFragment_TargetSlot CreateInstance()
		{
			return (UI_C_PluginFragment_TargetSlot)UIPackage.CreateObject("UIPackage_Main", "C_PluginFragment_TargetSlot");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n3 = (GGraph)GetChildAt(0);
			m_Text_Wave = (GTextField)GetChildAt(1);
			m_Text_Limit = (GTextField)GetChildAt(2);
			m_List_Fragment = (GList)GetChildAt(3);
		}
		/// <summary>
		/// Read when a handler fires rather than when it is added, so a later Init changes the view
		/// for existing fragment handlers too.
		/// </summary>
		private UI_View_BattlePrepare m_viewBattlePrepare;

		public void Init(UI_View_BattlePrepare battlePrepareUI, int waveNumber)
		{
			this.m_viewBattlePrepare = battlePrepareUI;

			// Clearing first keeps a pooled slot from piling up drop handlers each time Init runs;
			// waveNumber is captured by the new handler.
			this.onDrop.Clear();
			this.onDrop.Add((EventContext context) =>
			{
				// Drops carrying anything other than a fragment component are ignored and keep
				// bubbling; accepted ones stop propagating to parents.
				if (!(context.data is UI_C_Fragment)) { return; }
				context.StopPropagation();
				UI_C_Fragment fragment = (UI_C_Fragment)context.data;
				m_viewBattlePrepare.SystemPlugin_Select(fragment.SystemPluginFragment, waveNumber);
			});
		}
		public void Clear()
		{
			m_List_Fragment.RemoveChildrenToPool();
		}
		public void SetWave(int wave)
		{
			// Fills the text's template variable named val; FlushVars applies it.
			this.m_Text_Wave.SetVar("val", wave.ToString()).FlushVars();
		}
		public void SetPluginNumber(int cur, int max)
		{
			this.m_Text_Limit.SetVar("cur", cur.ToString()).SetVar("max", max.ToString()).FlushVars();
		}
		public void AddFragment(SystemPluginFragment fragment)
		{
			UI_C_Fragment C_fragment = (UI_C_Fragment)m_List_Fragment.AddItemFromPool("ui://y3kotzkf6y6rw");
			C_fragment.SetFragment(fragment);
			// Handlers are cleared before adding because pooled fragment items keep earlier ones;
			// left and right click both cancel the selection.
			C_fragment.onClick.Clear();
			C_fragment.onClick.Add(() =>
			{
				m_viewBattlePrepare.SystemPlugin_CancelSelect(fragment);
			});
			C_fragment.onRightClick.Clear();
			C_fragment.onRightClick.Add(() =>
			{
                m_viewBattlePrepare.SystemPlugin_CancelSelect(fragment);
			});
		}
	}
}
