// FairyGUI binding of PelreroUI component C_Plugin_Show_Item_SelectState (selected look of C_Plugin_Show_Item; missing from the sources), written from this game's callers.
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	/// <summary>
	/// The selected look of a plugin item. Child 1 is the name label that SetFragment fills.
	/// </summary>
	public class UI_C_Plugin_Show_Item_SelectState : GComponent
	{
		public GGraph m_n0;
		public GTextField m_Text_PlugIn_Name;
		public const string URL = "ui://jsuuai76wkuk11k";

		public static UI_C_Plugin_Show_Item_SelectState CreateInstance()
		{
			return (UI_C_Plugin_Show_Item_SelectState)UIPackage.CreateObject("PelreroUI", "C_Plugin_Show_Item_SelectState");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n0 = (GGraph)GetChildAt(0);
			m_Text_PlugIn_Name = (GTextField)GetChildAt(1);
		}
	}
}
