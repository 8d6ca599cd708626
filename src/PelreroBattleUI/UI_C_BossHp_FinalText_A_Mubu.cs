/*
 * Binds a component of two images and its Show and Idle transitions by position. The indices in
 * ConstructFromXML must match the child and transition order stored in the package, or the casts
 * fail.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_BossHp_FinalText_A_Mubu : GComponent
    {
		public GImage m_n0;
		public GImage m_n1;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhp9slb24o";

		public static UI_C_BossHp_FinalText_A_Mubu CreateInstance()
		{
			return (UI_C_BossHp_FinalText_A_Mubu)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_FinalText_A_Mubu");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n0 = (GImage)GetChildAt(0);
			m_n1 = (GImage)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
    }
}
