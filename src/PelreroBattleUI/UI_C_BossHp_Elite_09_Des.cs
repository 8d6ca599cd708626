/*
 * Binds a description panel that is built from the PelreroBattleUI package. CreateInstance asks
 * the package to build the panel. ConstructFromXML then caches its five images, its text field and
 * its Show and Hide transitions by index, so every cast depends on the child order in the package
 * layout.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility;

namespace PelreroBattleUI
{
	public class UI_C_BossHp_Elite_09_Des : GComponent
	{
		public GImage m_n49;
		public GImage m_n45;
		public GImage m_n46;
		public GImage m_n50;
		public GImage m_n51;
		public GTextField m_Text_Des;
		public Transition m_Show;
		public Transition m_Hide;
		public const string URL = "ui://rkteh6xhk0zfb2rn";

		public static UI_C_BossHp_Elite_09_Des CreateInstance()
		{
			return (UI_C_BossHp_Elite_09_Des)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_09_Des");
		}

		/// <summary>
		/// Calls the base first so the children and transitions exist before they are fetched by
		/// position; reordering children in the layout breaks these casts.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n49 = (GImage)GetChildAt(0);
			m_n45 = (GImage)GetChildAt(1);
			m_n46 = (GImage)GetChildAt(2);
			m_n50 = (GImage)GetChildAt(3);
			m_n51 = (GImage)GetChildAt(4);
			m_Text_Des = (GTextField)GetChildAt(5);
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
		}
	}
}
