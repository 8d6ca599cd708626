/*
 * Binds one lower-body image and its Idle_A transition by position. UI_C_Boss_16_A holds this part
 * as child 0.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_Boss_16_A_Down_00_Y:GComponent
    {
		public GImage m_Body_L_Body_Down_00;
		public Transition m_Idle_A;
		public const string URL = "ui://rkteh6xhp9slb23h";

		public static UI_C_Boss_16_A_Down_00_Y CreateInstance()
		{
			return (UI_C_Boss_16_A_Down_00_Y)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_A_Down_00_Y");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Body_L_Body_Down_00 = (GImage)GetChildAt(0);
			m_Idle_A = GetTransitionAt(0);
		}
    }
}
