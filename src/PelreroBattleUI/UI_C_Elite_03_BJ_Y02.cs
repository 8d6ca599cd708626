namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_03_BJ_Y02 : GComponent
	{
		public UI_C_Elite_03_BJ_Y02_X m_n6;
		public UI_C_Elite_03_BJ_Y02_X m_n8;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhsolbb2cn";

		public static UI_C_Elite_03_BJ_Y02 CreateInstance()
		{
			return (UI_C_Elite_03_BJ_Y02)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_BJ_Y02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The children at 0 and 1 have the same type, so a reorder in the package swaps m_n6
			// and m_n8 without any cast error.
			m_n6 = (UI_C_Elite_03_BJ_Y02_X)GetChildAt(0);
			m_n8 = (UI_C_Elite_03_BJ_Y02_X)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
