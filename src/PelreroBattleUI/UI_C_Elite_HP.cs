/*
 * Exposes the C_Elite_HP component's five children by position after the base class builds them
 * from XML: three images, the list m_List_HP and the text field m_Text_HP.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_HP : GComponent
	{
		public GImage m_n7;
		public GImage m_n0;
		public GList m_List_HP;
		public GImage m_n54;
		public GTextField m_Text_HP;
		public const string URL = "ui://rkteh6xhixq0b2f4";

		public static UI_C_Elite_HP CreateInstance()
		{
			return (UI_C_Elite_HP)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_HP");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n7 = (GImage)GetChildAt(0);
			m_n0 = (GImage)GetChildAt(1);
			// An explicit cast throws InvalidCastException if index 2 holds anything other than a
			// list.
			m_List_HP = (GList)GetChildAt(2);
			m_n54 = (GImage)GetChildAt(3);
			m_Text_HP = (GTextField)GetChildAt(4);
		}
	}
}
