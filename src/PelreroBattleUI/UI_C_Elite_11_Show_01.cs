/*
 * Binds a body, a head and two hand parts, plus m_Show and m_Idle, by index, under
 * UI_C_Elite_11_Show_00. Both hand slots, m_n17 and m_n19, use UI_C_Elite_11_Show_Hand0, so each
 * is its own instance with separate transitions.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_11_Show_01 : GComponent
	{
		public UI_C_Elite_11_Show_Body m_n20;
		public UI_C_Elite_11_Show_Head m_n4;
		public UI_C_Elite_11_Show_Hand0 m_n17;
		public UI_C_Elite_11_Show_Hand0 m_n19;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhnxrvn9";

		public static UI_C_Elite_11_Show_01 CreateInstance()
		{
			return (UI_C_Elite_11_Show_01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n20 = (UI_C_Elite_11_Show_Body)GetChildAt(0);
			m_n4 = (UI_C_Elite_11_Show_Head)GetChildAt(1);
			// Indices 2 and 3 hold the two hand instances; their order sets which field refers to
			// which one.
			m_n17 = (UI_C_Elite_11_Show_Hand0)GetChildAt(2);
			m_n19 = (UI_C_Elite_11_Show_Hand0)GetChildAt(3);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
