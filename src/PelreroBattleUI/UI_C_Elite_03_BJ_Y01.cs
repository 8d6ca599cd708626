namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_03_BJ_Y01 : GComponent
	{
		public UI_C_Elite_03_BJ_Y01_X m_n5;
		public UI_C_Elite_03_BJ_Y01_X m_n9;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhsolbb2cm";

		public static UI_C_Elite_03_BJ_Y01 CreateInstance()
		{
			return (UI_C_Elite_03_BJ_Y01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_BJ_Y01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Both children share the type UI_C_Elite_03_BJ_Y01_X, and each has its own m_Idle,
			// separate from this component's m_Idle.
			m_n5 = (UI_C_Elite_03_BJ_Y01_X)GetChildAt(0);
			m_n9 = (UI_C_Elite_03_BJ_Y01_X)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
