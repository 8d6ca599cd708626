namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_03_HP_R01 : GComponent
	{
		public GImage m_n16;
		public GImage m_n39;
		public GImage m_n41;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhsolbb2by";

		public static UI_C_Elite_03_HP_R01 CreateInstance()
		{
			return (UI_C_Elite_03_HP_R01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_HP_R01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The names jump from m_n16 to m_n41, but the indices run 0 to 2 without gaps.
			m_n16 = (GImage)GetChildAt(0);
			m_n39 = (GImage)GetChildAt(1);
			m_n41 = (GImage)GetChildAt(2);
			m_Idle = GetTransitionAt(0);
		}
	}
}
