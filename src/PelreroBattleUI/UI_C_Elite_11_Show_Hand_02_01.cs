/*
 * Wraps C_Elite_11_Show_Hand_02_01, a leaf of three images without transitions, which Hand_02
 * holds as its first child.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_11_Show_Hand_02_01 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n12;
		public FairyGUI.GImage m_n10;
		public FairyGUI.GImage m_n11;
		public const string URL = "ui://rkteh6xhpgr5b2jn";

		public static UI_C_Elite_11_Show_Hand_02_01 CreateInstance()
		{
			return (UI_C_Elite_11_Show_Hand_02_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_Hand_02_01");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// m_n12 comes first because it is child 0; the numbers in the field names do not give
			// the child order, since m_n10 follows at index 1.
			m_n12 = (FairyGUI.GImage)GetChildAt(0);
			m_n10 = (FairyGUI.GImage)GetChildAt(1);
			m_n11 = (FairyGUI.GImage)GetChildAt(2);
		}
	}
}
