/*
 * Binds the three image children of a FairyGUI package component to public fields by position, so
 * callers can reach them directly after CreateInstance builds the object.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_09_HP_BJB_L : GComponent
	{
		public GImage m_n9;
		public GImage m_n39;
		public GImage m_n40;

		public const string URL = "ui://rkteh6xhixq0b2ef";

		public static UI_C_Elite_09_HP_BJB_L CreateInstance()
		{
			return (UI_C_Elite_09_HP_BJB_L)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_09_HP_BJB_L");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children are bound by index, so these fields follow the child order stored in the
			// package.
			m_n9 = (GImage)GetChildAt(0);
			m_n39 = (GImage)GetChildAt(1);
			m_n40 = (GImage)GetChildAt(2);
		}
	}
}
