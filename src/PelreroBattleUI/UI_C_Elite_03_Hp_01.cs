namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_03_Hp_01 : GComponent
	{
		public GImage m_n19;
		public GImage m_n42;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhsolbb2c7";

		public static UI_C_Elite_03_Hp_01 CreateInstance()
		{
			return (UI_C_Elite_03_Hp_01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_Hp_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Two image children and two transitions, each counted from 0 in its own list.
			m_n19 = (GImage)GetChildAt(0);
			m_n42 = (GImage)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
