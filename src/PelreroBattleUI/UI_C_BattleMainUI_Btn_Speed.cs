/*
 * Binds a speed-button component: a graph, a nested speed title component, and separate show and
 * hide transitions, all fetched by index.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_C_BattleMainUI_Btn_Speed : GComponent
	{
		public GGraph m_Main_Title;
		public UI_C_Title_Speed m_C_TimeScale;
		public Transition m_Show;
		public Transition m_Hide;

		public const string URL = "ui://rkteh6xhfr15b2mb";

		public static UI_C_BattleMainUI_Btn_Speed CreateInstance()
		{
			return (UI_C_BattleMainUI_Btn_Speed)UIPackage.CreateObject("PelreroBattleUI", "C_BattleMainUI_Btn_Speed");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_Main_Title = (GGraph)GetChildAt(0);
			m_C_TimeScale = (UI_C_Title_Speed)GetChildAt(1);
			// Transition order follows the package: index 0 goes to m_Show and index 1 to m_Hide.
			// Swapping them in the editor would swap the animations.
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
		}
	}
}
