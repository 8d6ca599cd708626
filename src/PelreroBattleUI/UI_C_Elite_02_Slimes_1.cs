namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite_02_Slimes_1 : GComponent
	{
		public UI_Slime_01_00 m_Slime_01_Shadow;
		public UI_L_Slime_Big_01 m_Slime_Big_Shadow;
		public UI_Slime_01_01 m_Slime_01;
		public GImage m_Slime_02;
		public UI_L_Slime_Big_00 m_Slime_Big;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhle4088";

		public static UI_C_Elite_02_Slimes_1 CreateInstance()
		{
			return (UI_C_Elite_02_Slimes_1)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_02_Slimes_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Four children are custom component classes and child 3 is a plain GImage. Each cast
			// must match the exact class the package creates at that position, or it throws.
			m_Slime_01_Shadow = (UI_Slime_01_00)GetChildAt(0);
			m_Slime_Big_Shadow = (UI_L_Slime_Big_01)GetChildAt(1);
			m_Slime_01 = (UI_Slime_01_01)GetChildAt(2);
			m_Slime_02 = (GImage)GetChildAt(3);
			m_Slime_Big = (UI_L_Slime_Big_00)GetChildAt(4);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
