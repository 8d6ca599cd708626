/*
 * Groups a large background layer and a second one under one component with a single Anim
 * transition. Both children are read by position once the base class has built them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_BackGround_Pop : GComponent
	{
		public UI_C_Elite_06_BackGround_Pop_Big m_n30;
		public UI_C_Elite_06_BackGround_Pop_2 m_n28;
		public Transition m_Anim;

		public const string URL = "ui://rkteh6xhm6cnfh";

		public static UI_C_Elite_06_BackGround_Pop CreateInstance()
		{
			return (UI_C_Elite_06_BackGround_Pop)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_BackGround_Pop");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Field names carry layout ids, not positions: m_n30 is child 0 and m_n28 is child 1.
			m_n30 = (UI_C_Elite_06_BackGround_Pop_Big)GetChildAt(0);
			m_n28 = (UI_C_Elite_06_BackGround_Pop_2)GetChildAt(1);
			m_Anim = GetTransitionAt(0);
		}
	}
}
