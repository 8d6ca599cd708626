/*
 * Binds two images and the m_Show and m_Idle transitions by position, for the body slot of
 * UI_C_Elite_11_Show_01.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_11_Show_Body : GComponent
	{
		public GImage m_n20;
		public GImage m_n21;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhpgr5b2jl";

		public static UI_C_Elite_11_Show_Body CreateInstance()
		{
			return (UI_C_Elite_11_Show_Body)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_Show_Body");
		}

		public override void ConstructFromXML(XML xml)
		{
			// The base call builds the children and transitions first, so the index lookups below
			// can find them.
			base.ConstructFromXML(xml);

			m_n20 = (GImage)GetChildAt(0);
			m_n21 = (GImage)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
