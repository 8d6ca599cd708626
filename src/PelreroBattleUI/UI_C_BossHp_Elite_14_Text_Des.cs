/*
 * Binds a description panel of one image and one text field by child position. The elite boss
 * panel sets the font of m_Text_Des and then fills it with localized text.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_BossHp_Elite_14_Text_Des:GComponent
	{
		public GImage m_n47;
		public GTextField m_Text_Des;
		public const string URL = "ui://rkteh6xhoe2qb2ox";

		public static UI_C_BossHp_Elite_14_Text_Des CreateInstance()
		{
			return (UI_C_BossHp_Elite_14_Text_Des)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_14_Text_Des");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n47 = (GImage)GetChildAt(0);
			m_Text_Des = (GTextField)GetChildAt(1);
		}
	}
}
