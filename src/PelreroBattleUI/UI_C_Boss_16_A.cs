/*
 * Assembles a boss figure from four part components, two lower pieces, an upper body and a head,
 * bound by child position. It also binds the figure's own Idle_A and Show transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_Boss_16_A:GComponent
    {
		public UI_C_Boss_16_A_Down_00_Y m_A_Down;
		public UI_C_Boss_16_A_Body_Up m_A_Up;
		public UI_C_Boss_16_A_Down_01_Y m_A_Down_01;
		public UI_C_Boss_16_A_Head_Y m_A_Head;
		public Transition m_Idle_A;
		public Transition m_Show;
		public const string URL = "ui://rkteh6xhp9slb23b";

		public static UI_C_Boss_16_A CreateInstance()
		{
			return (UI_C_Boss_16_A)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_A");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_A_Down = (UI_C_Boss_16_A_Down_00_Y)GetChildAt(0);
			m_A_Up = (UI_C_Boss_16_A_Body_Up)GetChildAt(1);
			m_A_Down_01 = (UI_C_Boss_16_A_Down_01_Y)GetChildAt(2);
			m_A_Head = (UI_C_Boss_16_A_Head_Y)GetChildAt(3);
			// Transition indices follow the package order, so Idle_A is index 0 here, while in
			// UI_C_Boss_16_A_Head_Y Show comes first.
			m_Idle_A = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
		}
    }
}
