/*
 * Exposes the Btn_Upgrade_MaxLevel button. CreateInstance builds it from the PelreroBattleUI
 * package. ConstructFromXML binds one controller, eight children and seven transitions by index.
 * Besides the five pointer-state transitions it exposes m_MaxLevel and m_Init for other code to
 * play, and nothing here plays them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Btn_Upgrade_MaxLevel : GButton
	{
		public Controller m_button;
		public GGraph m_Size;
		public GGraph m_Supply_Upgrade;
		public GGraph m_Supply_Refresh_Unable;
		public GGraph m_n17;
		public GTextField m_n16;
		public GTextField m_Text_Cost;
		public GGraph m_n19;
		public GTextField m_n20;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public Transition m_MaxLevel;
		public Transition m_Init;
		public const string URL = "ui://rkteh6xhgrqsb220";

		public static UI_Btn_Upgrade_MaxLevel CreateInstance()
		{
			return (UI_Btn_Upgrade_MaxLevel)UIPackage.CreateObject("PelreroBattleUI", "Btn_Upgrade_MaxLevel");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			// Children 0 to 7 mix graphs and text fields in a fixed order. Reordering them in the
			// package makes one of these casts fail.
			m_Size = (GGraph)GetChildAt(0);
			m_Supply_Upgrade = (GGraph)GetChildAt(1);
			m_Supply_Refresh_Unable = (GGraph)GetChildAt(2);
			m_n17 = (GGraph)GetChildAt(3);
			m_n16 = (GTextField)GetChildAt(4);
			m_Text_Cost = (GTextField)GetChildAt(5);
			m_n19 = (GGraph)GetChildAt(6);
			m_n20 = (GTextField)GetChildAt(7);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_MaxLevel = GetTransitionAt(5);
			m_Init = GetTransitionAt(6);
		}
	}
}
