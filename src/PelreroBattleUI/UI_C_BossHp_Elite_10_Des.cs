/*
 * Binds the description panel for the Elite_10 boss health display, caching one image and the text
 * field by child index right after the base constructor builds them from the package.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility;

namespace PelreroBattleUI
{
	public class UI_C_BossHp_Elite_10_Des : GComponent
	{
		public GImage m_n74;
		public GTextField m_Text_Des;
		public const string URL = "ui://rkteh6xhk0zfb2qv";

		public static UI_C_BossHp_Elite_10_Des CreateInstance()
		{
			return (UI_C_BossHp_Elite_10_Des)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_10_Des");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n74 = (GImage)GetChildAt(0);
			m_Text_Des = (GTextField)GetChildAt(1);
		}
	}
}
