/*
 * Exposes the Btn_Windows_Confirm button. CreateInstance builds it from the PelreroBattleUI
 * package. ConstructFromXML binds one controller, three children and seven transitions by index.
 * The last two transitions are m_Destroy and m_Remove, as in UI_Btn_TowerMessage_Remove.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Btn_Windows_Confirm : GButton
	{
		public Controller m_button;
		public GGraph m_n14;
		public GGraph m_n17;
		public GTextField m_Text;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public Transition m_Destroy;
		public Transition m_Remove;
		public const string URL = "ui://rkteh6xhwdif1au";

		public static UI_Btn_Windows_Confirm CreateInstance()
		{
			return (UI_Btn_Windows_Confirm)UIPackage.CreateObject("PelreroBattleUI", "Btn_Windows_Confirm");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n14 = (GGraph)GetChildAt(0);
			m_n17 = (GGraph)GetChildAt(1);
			// m_Text is child 2, after the two graphs, and the cast requires a text field at that
			// position.
			m_Text = (GTextField)GetChildAt(2);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_Destroy = GetTransitionAt(5);
			m_Remove = GetTransitionAt(6);
		}
	}
}
