/*
 * Binds the description panel for the Elite_11 boss health display, caching two images, the text
 * field, and the UpToOver and OverToUp transitions by index as soon as the base constructor has
 * built the children.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility;

namespace PelreroBattleUI
{
	public class UI_C_BossHp_Elite_11_Des : GComponent
	{
		public GImage m_n31;
		public GTextField m_Text_Des;
		public GImage m_n32;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public const string URL = "ui://rkteh6xhk0zfb2r1";

		public static UI_C_BossHp_Elite_11_Des CreateInstance()
		{
			return (UI_C_BossHp_Elite_11_Des)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_11_Des");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n31 = (GImage)GetChildAt(0);
			m_Text_Des = (GTextField)GetChildAt(1);
			m_n32 = (GImage)GetChildAt(2);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
		}
	}
}
