/*
 * Wraps C_Boss_18_Top_1_A_R_Text_Des, a component with a single text field at child 0 and no
 * transitions. UI_C_Boss_18_Top_1_A_R reaches that field as m_Text_tip3.m_Text_tip3.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_18_Top_1_A_R_Text_Des: GComponent
	{
		public GTextField m_Text_tip3;
		public const string URL = "ui://rkteh6xhoe2qb2oy";


		public static UI_C_Boss_18_Top_1_A_R_Text_Des CreateInstance()
		{
			return (UI_C_Boss_18_Top_1_A_R_Text_Des)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_18_Top_1_A_R_Text_Des");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_Text_tip3 = (GTextField)this.GetChildAt(0);
		}
	}
}
