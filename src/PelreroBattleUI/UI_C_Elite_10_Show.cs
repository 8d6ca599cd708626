/*
 * Root of a second tree. It binds two hand parts, a body, a head and a gun part by index, plus a
 * single m_Idle transition and no m_Show. The hand and gun parts each wrap one inner part.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_10_Show : GComponent
	{
		public UI_C_Elite_10_Show_Hand_L00 m_n69;
		public UI_C_Elite_10_Show_Body m_n67;
		public UI_C_Elite_10_Show_Head m_n65;
		public UI_C_Elite_10_Show_Hand_R00 m_n68;
		public UI_C_Elite_10_Show_Gun_00 m_n64;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhnxrvml";

		public static UI_C_Elite_10_Show CreateInstance()
		{
			return (UI_C_Elite_10_Show)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_10_Show");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Field numbers do not follow index order: child 0 is m_n69 and child 4 is m_n64.
			m_n69 = (UI_C_Elite_10_Show_Hand_L00)GetChildAt(0);
			m_n67 = (UI_C_Elite_10_Show_Body)GetChildAt(1);
			m_n65 = (UI_C_Elite_10_Show_Head)GetChildAt(2);
			m_n68 = (UI_C_Elite_10_Show_Hand_R00)GetChildAt(3);
			m_n64 = (UI_C_Elite_10_Show_Gun_00)GetChildAt(4);
			// With only one transition, m_Idle is at index 0 here, not index 1 as in the
			// UI_C_Elite_09 parts.
			m_Idle = GetTransitionAt(0);
		}
	}
}
