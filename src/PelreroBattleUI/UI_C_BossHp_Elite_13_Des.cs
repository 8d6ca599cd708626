/*
 * Binds the description panel for the Elite_13 boss health display. ConstructFromXML caches five
 * images, the text field, and the Show and Hide transitions by index. The boss panel writes its
 * localized description into that text field.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility;

namespace PelreroBattleUI
{
	public class UI_C_BossHp_Elite_13_Des : GComponent
	{
		public GImage m_n81;
		public GImage m_n77;
		public GImage m_n78;
		public GImage m_n79;
		public GImage m_n80;
		public GTextField m_Text_Des;
		public Transition m_Show;
		public Transition m_Hide;
		public const string URL = "ui://rkteh6xhk0zfb2qs";

		public static UI_C_BossHp_Elite_13_Des CreateInstance()
		{
			return (UI_C_BossHp_Elite_13_Des)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_13_Des");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n81 = (GImage)GetChildAt(0);
			m_n77 = (GImage)GetChildAt(1);
			m_n78 = (GImage)GetChildAt(2);
			m_n79 = (GImage)GetChildAt(3);
			m_n80 = (GImage)GetChildAt(4);
			m_Text_Des = (GTextField)GetChildAt(5);
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
		}
	}
}
