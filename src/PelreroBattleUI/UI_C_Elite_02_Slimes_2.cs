namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_02_Slimes_2 : GComponent
	{
		public UI_R_Slime_01_00 m_n36;
		public UI_R_Slime_Big_00 m_n32;
		public UI_R_Slime_01_01 m_n33;
		public UI_R_Slime_Big_01 m_n35;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhle408e";

		public static UI_C_Elite_02_Slimes_2 CreateInstance()
		{
			return (UI_C_Elite_02_Slimes_2)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_02_Slimes_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// The field suffixes run 36, 32, 33, 35, so the binding order is the package's child
			// order, not numeric order; m_n36 is child 0.
			m_n36 = (UI_R_Slime_01_00)GetChildAt(0);
			m_n32 = (UI_R_Slime_Big_00)GetChildAt(1);
			m_n33 = (UI_R_Slime_01_01)GetChildAt(2);
			m_n35 = (UI_R_Slime_Big_01)GetChildAt(3);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
