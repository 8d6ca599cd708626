/*
 * Holds the hover panel for a level effect. SetSetting copies the strings from GetLocalName,
 * GetLocalEffect0 and GetLocalEffect1 into three text fields, and Show and Hide set visibility.
 * UI_C_Level_LevelEffect calls Show and then SetSetting on roll-over, and Hide on roll-out, so one
 * panel serves every item.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero.Gameplay;

namespace PelreroUI
{
	public class UI_C_Level_LevelEffect_Message : GComponent
	{
		public GImage m_n40;
		public GImage m_n39;
		public GTextField m_Text_Effect_0;
		public GTextField m_Text_Effect_1;
		public GTextField m_Text_Name;
		public Transition m_C;
		public Transition m_D;
		public const string URL = "ui://jsuuai76p5nxb1is";

		public static UI_C_Level_LevelEffect_Message CreateInstance()
		{
			return (UI_C_Level_LevelEffect_Message)UIPackage.CreateObject("PelreroUI", "C_Level_LevelEffect_Message");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n40 = (GImage)this.GetChildAt(0);
			m_n39 = (GImage)this.GetChildAt(1);
			m_Text_Effect_0 = (GTextField)this.GetChildAt(2);
			m_Text_Effect_1 = (GTextField)this.GetChildAt(3);
			m_Text_Name = (GTextField)this.GetChildAt(4);
			m_C = this.GetTransitionAt(0);
			m_D = this.GetTransitionAt(1);
		}

		/// <summary>
		/// The texts are read from the setting on each call, so the panel shows what the setting
		/// returns at hover time.
		/// </summary>
		public void SetSetting(LevelEffectSetting setting)
		{
			SetName(setting.GetLocalName());
			SetEffect0(setting.GetLocalEffect0());
			SetEffect1(setting.GetLocalEffect1());
		}
		private void SetName(string name)
		{
			m_Text_Name.text = name;
		}
		private void SetEffect0(string effect0)
		{
			m_Text_Effect_0.text = effect0;
		}
		private void SetEffect1(string effect1)
		{
			m_Text_Effect_1.text = effect1;
		}
		public void Show()
		{
			this.visible = true;
		}
		public void Hide()
		{
			this.visible = false;
		}
	}
}
