namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_03_BJ_Y01_X : GComponent
	{
		public GImage m_n5;
		public GImage m_n8;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhsolbb2cp";

		public static UI_C_Elite_03_BJ_Y01_X CreateInstance()
		{
			return (UI_C_Elite_03_BJ_Y01_X)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_BJ_Y01_X");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n5 = (GImage)GetChildAt(0);
			m_n8 = (GImage)GetChildAt(1);
			// The only transition is at index 0, counted apart from the child indices.
			m_Idle = GetTransitionAt(0);
		}
	}
}
