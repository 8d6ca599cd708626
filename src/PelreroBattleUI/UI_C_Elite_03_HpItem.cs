namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_03_HpItem : GComponent
	{
		public GGraph m_n28;
		public const string URL = "ui://rkteh6xhwgeyyf";

		public static UI_C_Elite_03_HpItem CreateInstance()
		{
			return (UI_C_Elite_03_HpItem)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_HpItem");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The only child is a GGraph, and no transitions are bound.
			m_n28 = (GGraph)GetChildAt(0);
		}
	}
}
