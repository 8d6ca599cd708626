namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_03_BJ_Y02_X : GComponent
	{
		public GImage m_n6;
		public GImage m_n7;
		public const string URL = "ui://rkteh6xhsolbb2cq";

		public static UI_C_Elite_03_BJ_Y02_X CreateInstance()
		{
			return (UI_C_Elite_03_BJ_Y02_X)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_BJ_Y02_X");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Binds two images and no transitions; GetChildAt throws if the item has fewer than
			// two children.
			m_n6 = (GImage)GetChildAt(0);
			m_n7 = (GImage)GetChildAt(1);
		}
	}
}
