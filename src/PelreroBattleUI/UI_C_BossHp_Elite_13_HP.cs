/*
 * Binds the HP segment group for the Elite_13 boss health display, caching its images, the segment
 * list and two transitions by index. UI_C_BossHp_Elite_13.SetHP shows or hides the children of
 * m_List_HP to reflect the remaining health.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility;

namespace PelreroBattleUI
{
	public class UI_C_BossHp_Elite_13_HP : GComponent
	{
		public GImage m_n7;
		public GImage m_n3;
		/// <summary>
		/// Its child count sets how many segments SetHP divides the health across.
		/// </summary>
		public GList m_List_HP;
		public GImage m_n8;
		public GImage m_n9;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhpsl5b2fp";

		public static UI_C_BossHp_Elite_13_HP CreateInstance()
		{
			return (UI_C_BossHp_Elite_13_HP)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_13_HP");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n7 = (GImage)GetChildAt(0);
			m_n3 = (GImage)GetChildAt(1);
			m_List_HP = (GList)GetChildAt(2);
			m_n8 = (GImage)GetChildAt(3);
			m_n9 = (GImage)GetChildAt(4);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
