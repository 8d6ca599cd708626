namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_03_BJ_A02 : GComponent
	{
		public GImage m_n38;
		public GImage m_n39;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhsolbb2ck";

		public static UI_C_Elite_03_BJ_A02 CreateInstance()
		{
			return (UI_C_Elite_03_BJ_A02)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_BJ_A02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// m_n39 at index 1 draws above m_n38 at index 0; a swap in the package goes undetected
			// because both are images.
			m_n38 = (GImage)GetChildAt(0);
			m_n39 = (GImage)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
