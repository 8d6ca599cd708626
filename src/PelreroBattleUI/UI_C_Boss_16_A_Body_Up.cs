/*
 * Builds the upper body from nine parts: two hands, two ears and the body, then a second pair each
 * of hands and ears. The parts are bound by child position along with the section's Idle_A and
 * Show transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_Boss_16_A_Body_Up:GComponent
    {
		public UI_C_Boss_16_A_Body_L_Hand_L00_R m_Body_L_Hand_R_00;
		public UI_C_Boss_16_A_Body_L_Hand_L00_R m_Body_L_Hand_L_00;
		public UI_C_Boss_16_A_Ear_L_00 m_Body_L_Ear_L_00;
		public UI_C_Boss_16_A_Ear_L_00 m_Body_L_Ear_R_00;
		public UI_C_Boss_16_A_Body_Y m_Body;
		public UI_C_Boss_16_A_Body_L_Hand_L01_R m_Body_L_Hand_R_01;
		public UI_C_Boss_16_A_Body_L_Hand_L01_R m_Body_L_Hand_L_01;
		public UI_C_Boss_16_A_Ear_L_01 m_Body_L_Ear_L_01;
		public UI_C_Boss_16_A_Ear_L_01 m_Body_L_Ear_R_01;
		public Transition m_Idle_A;
		public Transition m_Show;
		public const string URL = "ui://rkteh6xhp9slb23f";

		public static UI_C_Boss_16_A_Body_Up CreateInstance()
		{
			return (UI_C_Boss_16_A_Body_Up)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_A_Body_Up");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Left and right parts share a class: children 0 and 1, 2 and 3, 5 and 6, and 7 and 8
			// each have one type. Swapping them in the layout would not fail a cast but would swap
			// the fields.
			m_Body_L_Hand_R_00 = (UI_C_Boss_16_A_Body_L_Hand_L00_R)GetChildAt(0);
			m_Body_L_Hand_L_00 = (UI_C_Boss_16_A_Body_L_Hand_L00_R)GetChildAt(1);
			m_Body_L_Ear_L_00 = (UI_C_Boss_16_A_Ear_L_00)GetChildAt(2);
			m_Body_L_Ear_R_00 = (UI_C_Boss_16_A_Ear_L_00)GetChildAt(3);
			m_Body = (UI_C_Boss_16_A_Body_Y)GetChildAt(4);
			m_Body_L_Hand_R_01 = (UI_C_Boss_16_A_Body_L_Hand_L01_R)GetChildAt(5);
			m_Body_L_Hand_L_01 = (UI_C_Boss_16_A_Body_L_Hand_L01_R)GetChildAt(6);
			m_Body_L_Ear_L_01 = (UI_C_Boss_16_A_Ear_L_01)GetChildAt(7);
			m_Body_L_Ear_R_01 = (UI_C_Boss_16_A_Ear_L_01)GetChildAt(8);
			m_Idle_A = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
		}
    }
}
