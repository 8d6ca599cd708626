/*
 * Exposes C_Elite_Hp_02 with two images, the text fields m_Text_Hp and m_Text_Des, and its Show
 * and Hide transitions. All of them are bound by index after the base class parses the XML.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_Hp_02 : GComponent
	{
		public GImage m_n1;
		public GImage m_n0;
		public GTextField m_Text_Hp;
		public GTextField m_Text_Des;
		public Transition m_Show;
		public Transition m_Hide;
		public const string URL = "ui://rkteh6xhsolbb2c9";

		public static UI_C_Elite_Hp_02 CreateInstance()
		{
			return (UI_C_Elite_Hp_02)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_Hp_02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n1 = (GImage)GetChildAt(0);
			m_n0 = (GImage)GetChildAt(1);
			// The text fields sit after both images, at indexes 2 and 3.
			m_Text_Hp = (GTextField)GetChildAt(2);
			m_Text_Des = (GTextField)GetChildAt(3);
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
		}
	}
}
