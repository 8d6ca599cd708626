/*
 * Caches the four body images and the Show and Idle transitions of a packaged component after the
 * base class builds its children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_05_Show_Body : GComponent
	{
		public GImage m_n66;
		public GImage m_n67;
		public GImage m_n37;
		public GImage m_n65;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhixq0b2dl";

		public static UI_C_Elite_05_Show_Body CreateInstance()
		{
			return (UI_C_Elite_05_Show_Body)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_05_Show_Body");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child indexes follow the layout's display order, not the numbers in the field names,
			// so m_n66 is index 0 and m_n37 is index 2.
			m_n66 = (GImage)GetChildAt(0);
			m_n67 = (GImage)GetChildAt(1);
			m_n37 = (GImage)GetChildAt(2);
			m_n65 = (GImage)GetChildAt(3);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
