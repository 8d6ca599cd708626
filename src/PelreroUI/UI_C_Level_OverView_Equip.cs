/*
 * Binds the equipment section of the overview, taking its list, a graph and a text field from
 * children 0, 1 and 2 by position after XML construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public partial class UI_C_Level_OverView_Equip : GComponent
	{
		public GList m_List_Equip;
		public GGraph m_n8;
		public GTextField m_n9;
		public const string URL = "ui://jsuuai76hf0j162";

		public static UI_C_Level_OverView_Equip CreateInstance()
		{
			return (UI_C_Level_OverView_Equip)UIPackage.CreateObject("PelreroUI", "C_Level_OverView_Equip");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_List_Equip = (GList)GetChildAt(0);
			m_n8 = (GGraph)GetChildAt(1);
			m_n9 = (GTextField)GetChildAt(2);
		}
	}
}
