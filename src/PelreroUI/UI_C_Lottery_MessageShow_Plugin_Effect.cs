/*
 * One row in the lottery plug-in effect list. ConstructFromXML binds its state controller, effect
 * and time texts, and two transitions by index. UI_C_Lottery_MessageShow.SetPluginEffect selects
 * state 0 with a duration text for wave-timed effects, or state 1 otherwise, and always fills the
 * effect text.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
	public partial class UI_C_Lottery_MessageShow_Plugin_Effect : GComponent
	{
		public Controller m_State;
		public GTextField m_Text_Effect;
		public GTextField m_Text_Time;
		public Transition m_Have;
		public Transition m_Null;

		public const string URL = "ui://jsuuai76k5ytb2mc";

		public static UI_C_Lottery_MessageShow_Plugin_Effect CreateInstance()
		{
			return (UI_C_Lottery_MessageShow_Plugin_Effect)UIPackage.CreateObject("PelreroUI", "C_Lottery_MessageShow_Plugin_Effect");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_State = GetControllerAt(0);
			m_Text_Effect = (GTextField)GetChildAt(0);
			m_Text_Time = (GTextField)GetChildAt(1);
			m_Have = GetTransitionAt(0);
			m_Null = GetTransitionAt(1);
		}
	}
}
