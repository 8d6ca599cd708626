/*
 * Wraps C_Elite_12_JXB_03_L, a leaf with a single image at child 0 and no transitions; JXB_03
 * holds two instances of it.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_12_JXB_03_L : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n18;
		public const string URL = "ui://rkteh6xhixq0b2ez";

		public static UI_C_Elite_12_JXB_03_L CreateInstance()
		{
			return (UI_C_Elite_12_JXB_03_L)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_JXB_03_L");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n18 = (FairyGUI.GImage)GetChildAt(0);
		}
	}
}
