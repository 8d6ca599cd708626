/*
 * Binds the Btn_TowerMessage_Upgrade_unable button with the same field layout as
 * UI_Btn_TowerMessage_Upgrade, but builds it from its own package item. ConstructFromXML picks one
 * controller, five children and five transitions by index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Btn_TowerMessage_Upgrade_unable : GButton
	{
		public Controller m_button;
		public GGraph m_n14;
		public GGraph m_n17;
		public GTextField m_n16;
		public GTextField m_Text_Cost;
		public GGraph m_n19;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public const string URL = "ui://rkteh6xhgrqsb225";

		public static UI_Btn_TowerMessage_Upgrade_unable CreateInstance()
		{
			// The cast fails unless the package is set to build this item as this class.
			return (UI_Btn_TowerMessage_Upgrade_unable)UIPackage.CreateObject("PelreroBattleUI", "Btn_TowerMessage_Upgrade_unable");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n14 = (GGraph)GetChildAt(0);
			m_n17 = (GGraph)GetChildAt(1);
			m_n16 = (GTextField)GetChildAt(2);
			m_Text_Cost = (GTextField)GetChildAt(3);
			m_n19 = (GGraph)GetChildAt(4);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
