/*
 * Binds a component of two images and two text fields, one named m_Text_PreHp, by child position.
 * The casts in ConstructFromXML fail or pick the wrong field if the child order in the package
 * layout changes.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_C_BossHp_FinalText_Xuechao_R : GComponent
    {
		public GImage m_n13;
		public GImage m_n14;
		public GTextField m_n67;
		public GTextField m_Text_PreHp;
		public const string URL = "ui://rkteh6xhp9slb24q";

		public static UI_C_BossHp_FinalText_Xuechao_R CreateInstance()
		{
			return (UI_C_BossHp_FinalText_Xuechao_R)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_FinalText_Xuechao_R");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n13 = (GImage)GetChildAt(0);
			m_n14 = (GImage)GetChildAt(1);
			m_n67 = (GTextField)GetChildAt(2);
			m_Text_PreHp = (GTextField)GetChildAt(3);
		}
    }
}
