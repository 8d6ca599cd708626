/*
 * Binds a wave header row with a slot component, a graph and the m_Text_Wave text field, taken
 * from children 0 to 2 by position after XML construction; CreateInstance builds it from the
 * package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public partial class UI_C_Level_Plugin_Item_Top : GComponent
	{
		public GComponent m_C_Slot;
		public GGraph m_n16;
		public GTextField m_Text_Wave;
		public const string URL = "ui://jsuuai76wkuk11a";

		public static UI_C_Level_Plugin_Item_Top CreateInstance()
		{
			return (UI_C_Level_Plugin_Item_Top)UIPackage.CreateObject("PelreroUI", "C_Level_Plugin_Item_Top");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_C_Slot = (GComponent)GetChildAt(0);
			m_n16 = (GGraph)GetChildAt(1);
			m_Text_Wave = (GTextField)GetChildAt(2);
		}
	}
}
