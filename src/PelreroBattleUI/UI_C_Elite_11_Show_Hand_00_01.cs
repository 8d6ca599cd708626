/*
 * Wraps C_Elite_11_Show_Hand_00_01, a leaf component with two image children and no transitions,
 * which Hand_00 caches as its first child.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_11_Show_Hand_00_01 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n5;
		public FairyGUI.GImage m_n6;
		public const string URL = "ui://rkteh6xhpgr5b2jq";

		public static UI_C_Elite_11_Show_Hand_00_01 CreateInstance()
		{
			return (UI_C_Elite_11_Show_Hand_00_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_Hand_00_01");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Both fields stay null until the base build has run and this override assigns them.
			m_n5 = (FairyGUI.GImage)GetChildAt(0);
			m_n6 = (FairyGUI.GImage)GetChildAt(1);
		}
	}
}
