/*
 * Middle layer of the tree under UI_C_Elite_09_Show. It binds five typed child components and two
 * transitions by index. Two slots use UI_C_Elite_09_Show_Body_L and two use
 * UI_C_Elite_09_Show_L_Hand_1X, so each pair is two separate instances of one class, each with its
 * own fields and transitions.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_09_Show_0X : GComponent
	{
		public UI_C_Elite_09_Show_Body_L m_Show_Body_L;
		public UI_C_Elite_09_Show_Body_L m_Show_Body_R;
		public UI_C_Elite_09_Show_Body_M m_Show_Body_M;
		public UI_C_Elite_09_Show_L_Hand_1X m_Show_L_Hand;
		public UI_C_Elite_09_Show_L_Hand_1X m_n25;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhixq0b2eh";

		public static UI_C_Elite_09_Show_0X CreateInstance()
		{
			return (UI_C_Elite_09_Show_0X)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_09_Show_0X");
		}

		public override void ConstructFromXML(XML xml)
		{
			// The base call must come first, because it fills the child and transition lists that
			// are read by index below.
			base.ConstructFromXML(xml);

			m_Show_Body_L = (UI_C_Elite_09_Show_Body_L)GetChildAt(0);
			// This child has the same declared type as child 0, but it is a distinct instance.
			m_Show_Body_R = (UI_C_Elite_09_Show_Body_L)GetChildAt(1);
			m_Show_Body_M = (UI_C_Elite_09_Show_Body_M)GetChildAt(2);
			m_Show_L_Hand = (UI_C_Elite_09_Show_L_Hand_1X)GetChildAt(3);
			m_n25 = (UI_C_Elite_09_Show_L_Hand_1X)GetChildAt(4);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
