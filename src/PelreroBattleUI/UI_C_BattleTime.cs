/*
 * Binds a battle time display: one text field plus hide and show transitions for the main battle
 * UI, each by index.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_C_BattleTime : GComponent
	{
		public GTextField m_Text_Time;
		public Transition m_HideBattleMainUI;
		public Transition m_ShowBattleMainUI;

		public const string URL = "ui://rkteh6xh8r1lb2lk";

		public static UI_C_BattleTime CreateInstance()
		{
			return (UI_C_BattleTime)UIPackage.CreateObject("PelreroBattleUI", "C_BattleTime");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_Text_Time = (GTextField)GetChildAt(0);
			// Index 0 is the hide transition and index 1 the show one; the package fixes this
			// order.
			m_HideBattleMainUI = GetTransitionAt(0);
			m_ShowBattleMainUI = GetTransitionAt(1);
		}
	}
}
