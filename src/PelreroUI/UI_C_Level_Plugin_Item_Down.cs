/*
 * Represents one wave entry in the plugin lists. It stores its wave number and whichever host
 * passed it to Init, with one overload for UI_C_Level_Plugin and one for UI_C_Level_OverView.
 * UI_C_Level_Plugin.SetColor plays m_C for normal difficulty and m_D for Hidden on these items.
 */
using System.Collections.Generic;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.FragmentSystem;
using Pelrero.Gameplay;

namespace PelreroUI
{
	public partial class UI_C_Level_Plugin_Item_Down : GComponent
	{
		public GGraph m_Size;
		public GImage m_n20;
		public GImage m_n21;
		public Transition m_C;
		public Transition m_D;
		public const string URL = "ui://jsuuai76wkuk119";
		
		// 当前波次。
		private int m_wave;
		private UI_C_Level_Plugin m_parent;
		private UI_C_Level_OverView m_overview;

		public static UI_C_Level_Plugin_Item_Down CreateInstance()
		{
			return (UI_C_Level_Plugin_Item_Down)UIPackage.CreateObject("PelreroUI",
				"C_Level_Plugin_Item_Down");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Size = (GGraph)GetChildAt(0);
			m_n20 = (GImage)GetChildAt(1);
			m_n21 = (GImage)GetChildAt(2);
			m_C = GetTransitionAt(0);
			m_D = GetTransitionAt(1);
		}

		private BattlePrepare BattlePrepare => Main.Game.BattlePrepare;

		public void Init(UI_C_Level_Plugin parent)
		{
			m_parent = parent;
		}
		
		/// <summary>
		/// UI_C_Level_OverView_Plugin calls SetWave, then this Init, then SetFragments for each
		/// wave entry.
		/// </summary>
		public void Init(UI_C_Level_OverView overview)
		{
			m_overview = overview;
		}

		public void SetWave(int wave)
		{
			m_wave = wave;
		}

		public void SetFragments(IList<SystemPluginFragment> fragments)
		{
		}
	}
}
