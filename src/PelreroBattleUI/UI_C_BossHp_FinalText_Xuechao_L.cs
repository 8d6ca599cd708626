/*
 * Binds a component of two images and a text field named m_Text_HpLine by child position. The
 * casts in ConstructFromXML fail if the child order in the package layout changes.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_BossHp_FinalText_Xuechao_L : GComponent
    {
		public GImage m_n11;
		public GImage m_n12;
		public GTextField m_Text_HpLine;
		public const string URL = "ui://rkteh6xhp9slb24p";

		public static UI_C_BossHp_FinalText_Xuechao_L CreateInstance()
		{
			return (UI_C_BossHp_FinalText_Xuechao_L)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_FinalText_Xuechao_L");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n11 = (GImage)GetChildAt(0);
			m_n12 = (GImage)GetChildAt(1);
			m_Text_HpLine = (GTextField)GetChildAt(2);
		}
    }
}
