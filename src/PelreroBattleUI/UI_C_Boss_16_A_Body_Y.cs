/*
 * Binds the single image of the boss body by child position. UI_C_Boss_16_A_Body_Up holds it as
 * child 4.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_Boss_16_A_Body_Y:GComponent
    {
		public GImage m_n51;
		public const string URL = "ui://rkteh6xhp9slb23g";

		public static UI_C_Boss_16_A_Body_Y CreateInstance()
		{
			return (UI_C_Boss_16_A_Body_Y)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_16_A_Body_Y");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n51 = (GImage)GetChildAt(0);
		}
    }
}
