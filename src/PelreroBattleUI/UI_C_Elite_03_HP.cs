namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_03_HP : GComponent
	{
		public UI_C_Elite_Hp_02 m_C_HpValue;
		public UI_C_Elite_03_HP_R00 m_n21;
		public UI_C_Elite_03_Hp_01 m_n19;
		public UI_C_Elite_Hp_00 m_C_HpBar;
		public Transition m_Show;
		public Transition m_Idle;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public const string URL = "ui://rkteh6xhsolbb2cc";

		public static UI_C_Elite_03_HP CreateInstance()
		{
			return (UI_C_Elite_03_HP)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_HP");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// m_C_HpValue is child 0 and m_C_HpBar is child 3, with m_n21 and m_n19 between them.
			// Each cast throws if the package builds a different class at that position.
			m_C_HpValue = (UI_C_Elite_Hp_02)GetChildAt(0);
			m_n21 = (UI_C_Elite_03_HP_R00)GetChildAt(1);
			m_n19 = (UI_C_Elite_03_Hp_01)GetChildAt(2);
			m_C_HpBar = (UI_C_Elite_Hp_00)GetChildAt(3);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
			m_UpToOver = GetTransitionAt(2);
			m_OverToUp = GetTransitionAt(3);
		}
	}
}
