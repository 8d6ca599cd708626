namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_03_BJ_Y00_X : GComponent
	{
		public GImage m_n33;
		public GImage m_n34;
		public GImage m_n35;
		public const string URL = "ui://rkteh6xhsolbb2co";

		public static UI_C_Elite_03_BJ_Y00_X CreateInstance()
		{
			return (UI_C_Elite_03_BJ_Y00_X)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_BJ_Y00_X");
		}

		/// <summary>
		/// No transitions are bound here, only the three images at indices 0 to 2.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n33 = (GImage)GetChildAt(0);
			m_n34 = (GImage)GetChildAt(1);
			m_n35 = (GImage)GetChildAt(2);
		}
	}
}
