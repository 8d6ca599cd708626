/*
 * Binds the boss head's three images and two transitions by position. Here Show is transition 0
 * and Idle_A is transition 1, the reverse of the order in UI_C_Boss_16_A.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_Boss_16_A_Head_Y:GComponent
    {
		public GImage m_n7;
		public GImage m_n37;
		public GImage m_n38;
		public Transition m_Show;
		public Transition m_Idle_A;
		public const string URL = "ui://rkteh6xhp9slb23l";

		public static UI_C_Boss_16_A_Head_Y CreateInstance()
		{
			return (UI_C_Boss_16_A_Head_Y)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_A_Head_Y");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n7 = (GImage)GetChildAt(0);
			m_n37 = (GImage)GetChildAt(1);
			m_n38 = (GImage)GetChildAt(2);
			m_Show = GetTransitionAt(0);
			m_Idle_A = GetTransitionAt(1);
		}
    }
}
