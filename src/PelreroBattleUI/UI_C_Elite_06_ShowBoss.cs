/*
 * Top of the Elite 06 boss figure: it wraps one Show_01 child and exposes Show, Anim and Idle
 * transitions, all read by position after the base class builds the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_ShowBoss : GComponent
	{
		public UI_C_Elite_06_Show_01 m_n56;
		public Transition m_Show;
		public Transition m_Anim;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhnxrvk2";

		public static UI_C_Elite_06_ShowBoss CreateInstance()
		{
			return (UI_C_Elite_06_ShowBoss)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_ShowBoss");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n56 = (UI_C_Elite_06_Show_01)GetChildAt(0);
			m_Show = GetTransitionAt(0);
			m_Anim = GetTransitionAt(1);
			m_Idle = GetTransitionAt(2);
		}
	}
}
