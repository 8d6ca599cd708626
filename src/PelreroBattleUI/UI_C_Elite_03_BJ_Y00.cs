namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_03_BJ_Y00 : GComponent
	{
		public UI_C_Elite_03_BJ_Y00_X m_n33;
		public UI_C_Elite_03_BJ_Y00_X m_n36;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhsolbb2cl";

		public static UI_C_Elite_03_BJ_Y00 CreateInstance()
		{
			return (UI_C_Elite_03_BJ_Y00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_03_BJ_Y00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Both children are the same type, UI_C_Elite_03_BJ_Y00_X, so the casts cannot catch a
			// swapped order.
			m_n33 = (UI_C_Elite_03_BJ_Y00_X)GetChildAt(0);
			m_n36 = (UI_C_Elite_03_BJ_Y00_X)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
