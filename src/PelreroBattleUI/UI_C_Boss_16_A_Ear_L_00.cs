/*
 * Binds a single ear image by child position. UI_C_Boss_16_A_Body_Up uses two instances, at
 * children 2 and 3.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_Boss_16_A_Ear_L_00:GComponent
    {
		public GImage m_Body_L_Ear_L_00;
		public const string URL = "ui://rkteh6xhp9slb23j";

		public static UI_C_Boss_16_A_Ear_L_00 CreateInstance()
		{
			return (UI_C_Boss_16_A_Ear_L_00)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_A_Ear_L_00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Body_L_Ear_L_00 = (GImage)GetChildAt(0);
		}
    }
}
