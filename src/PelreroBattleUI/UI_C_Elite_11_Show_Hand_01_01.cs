/*
 * Wraps C_Elite_11_Show_Hand_01_01, a leaf of three images with no transitions, which Hand_01
 * holds as its only cached child.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_11_Show_Hand_01_01 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_MZ_01_02;
		public FairyGUI.GImage m_MZ_01_00;
		public FairyGUI.GImage m_MZ_01_01;
		public const string URL = "ui://rkteh6xhpgr5b2jp";

		public static UI_C_Elite_11_Show_Hand_01_01 CreateInstance()
		{
			return (UI_C_Elite_11_Show_Hand_01_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_Hand_01_01");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Fields follow child index, not name: m_MZ_01_02 is child 0, while m_MZ_01_00 is
			// child 1 and m_MZ_01_01 is child 2.
			m_MZ_01_02 = (FairyGUI.GImage)GetChildAt(0);
			m_MZ_01_00 = (FairyGUI.GImage)GetChildAt(1);
			m_MZ_01_01 = (FairyGUI.GImage)GetChildAt(2);
		}
	}
}
