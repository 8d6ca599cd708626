/*
 * Battle result window that binds a background graph, title and money text fields, and a confirm
 * button. It wires the button to return to the menu and lets callers set the win or loss title and
 * the reward amount.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_C_BattleSummaryWindow : GComponent
	{
		public GGraph m_n0;
		public GTextField m_Text_Title;
		public GTextField m_Text_Money;
		public GButton m_Btn_Confirm;

		public const string URL = "ui://rkteh6xhgrdu2m";

		public static UI_C_BattleSummaryWindow CreateInstance()
		{
			return (UI_C_BattleSummaryWindow)UIPackage.CreateObject("PelreroBattleUI", "C_BattleSummaryWindow");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n0 = (GGraph)GetChildAt(0);
			m_Text_Title = (GTextField)GetChildAt(1);
			m_Text_Money = (GTextField)GetChildAt(2);
			m_Btn_Confirm = (GButton)GetChildAt(3);
		}
		/// <summary>
		/// m_Btn_Confirm is bound during the base call, so the handler can only be added after it
		/// returns; reversing the order would throw.
		/// </summary>
		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			m_Btn_Confirm.onClick.Add(() =>
			{
				Main.Inst.Battle_MoveToMenu();
			});
		}
		public void SetWin(bool isWin)
		{
			// Shows the Chinese title for victory when isWin is true and for defeat otherwise.
			m_Text_Title.text = isWin ? "胜利" : "失败";
		}
		public void SetRewardGameMoney(decimal money)
		{
			// Fills the text field's money template variable, and FlushVars applies it.
			// decimal.ToString follows the current culture, so 12.5 may show as 12,5.
			m_Text_Money.SetVar("money", money.ToString()).FlushVars();
		}
	}
}
