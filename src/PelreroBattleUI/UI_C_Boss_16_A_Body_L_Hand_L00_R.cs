/*
 * Binds a single hand image plus its Idle_A and Show transitions by position.
 * UI_C_Boss_16_A_Body_Up uses two instances of this class, at children 0 and 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_Boss_16_A_Body_L_Hand_L00_R:GComponent
    {
		public GImage m_Body_L_Hand_L_00;
		public Transition m_Idle_A;
		public Transition m_Show;
		public const string URL = "ui://rkteh6xhp9slb23d";

		public static UI_C_Boss_16_A_Body_L_Hand_L00_R CreateInstance()
		{
			return (UI_C_Boss_16_A_Body_L_Hand_L00_R)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_A_Body_L_Hand_L00_R");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Body_L_Hand_L_00 = (GImage)GetChildAt(0);
			m_Idle_A = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
		}
    }
}
