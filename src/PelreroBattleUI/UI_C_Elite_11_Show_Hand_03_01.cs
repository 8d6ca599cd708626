/*
 * Wraps C_Elite_11_Show_Hand_03_01, a leaf of three images and no transitions, which Hand_03 holds
 * as its only cached child.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_11_Show_Hand_03_01 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n15;
		public FairyGUI.GImage m_n13;
		public FairyGUI.GImage m_n14;
		public const string URL = "ui://rkteh6xhpgr5b2jo";

		public static UI_C_Elite_11_Show_Hand_03_01 CreateInstance()
		{
			return (UI_C_Elite_11_Show_Hand_03_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_Hand_03_01");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// As in the other leaves, the fields follow child position: m_n15 sits at index 0,
			// ahead of m_n13 and m_n14.
			m_n15 = (FairyGUI.GImage)GetChildAt(0);
			m_n13 = (FairyGUI.GImage)GetChildAt(1);
			m_n14 = (FairyGUI.GImage)GetChildAt(2);
		}
	}
}
