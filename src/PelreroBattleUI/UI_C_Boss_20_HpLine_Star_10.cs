/*
 * Types a small component holding two images and a Show transition. The images and the transition
 * are read by position once the component is built from its package data.
 */
namespace PelreroBattleUI
{
	public class UI_C_Boss_20_HpLine_Star_10: FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n17;
		public FairyGUI.GImage m_n18;
		public FairyGUI.Transition m_Show;
		public const string URL = "ui://rkteh6xhobgvb22s";

		public static UI_C_Boss_20_HpLine_Star_10 CreateInstance()
		{
			return (UI_C_Boss_20_HpLine_Star_10)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_20_HpLine_Star_10");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Order matters: indices 0 and 1 must both be images, in this order.
			m_n17 = (FairyGUI.GImage)GetChildAt(0);
			m_n18 = (FairyGUI.GImage)GetChildAt(1);
			m_Show = GetTransitionAt(0);
		}
	}
}
