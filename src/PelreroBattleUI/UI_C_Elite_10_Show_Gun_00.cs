/*
 * Outer gun layer of UI_C_Elite_10_Show. It binds one UI_C_Elite_10_Show_Gun_01 child and an
 * m_Idle transition. This layer has m_Idle, while the inner layer has none.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_10_Show_Gun_00 : GComponent
	{
		public UI_C_Elite_10_Show_Gun_01 m_n64;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhmcyqb2gc";

		public static UI_C_Elite_10_Show_Gun_00 CreateInstance()
		{
			return (UI_C_Elite_10_Show_Gun_00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_10_Show_Gun_00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n64 = (UI_C_Elite_10_Show_Gun_01)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
