/*
 * Binds a single ear image by child position. UI_C_Boss_16_A_Body_Up uses two instances, at
 * children 7 and 8.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_Boss_16_A_Ear_L_01:GComponent
    {
		public GImage m_Body_L_Ear_L_01;
		public const string URL = "ui://rkteh6xhp9slb23k";

		public static UI_C_Boss_16_A_Ear_L_01 CreateInstance()
		{
			return (UI_C_Boss_16_A_Ear_L_01)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_A_Ear_L_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Body_L_Ear_L_01 = (GImage)GetChildAt(0);
		}
    }
}
