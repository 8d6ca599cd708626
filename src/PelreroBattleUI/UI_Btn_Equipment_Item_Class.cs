/*
 * Typed wrapper for a FairyGUI button with two graph children, a name text field and five
 * transitions between up, over and down.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI {
	public class UI_Btn_Equipment_Item_Class : GButton {
		public const string URL = "ui://rkteh6xhfr15b2me";

		public Controller m_button;
		public GGraph m_n2;
		public GGraph m_n5;
		public GTextField m_Text_ShowName;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;

		public static UI_Btn_Equipment_Item_Class CreateInstance() {
			return (UI_Btn_Equipment_Item_Class)UIPackage.CreateObject("PelreroBattleUI", "Btn_Equipment_Item_Class");
		}

		public override void ConstructFromXML(XML xml) {
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n2 = (GGraph)GetChildAt(0);
			m_n5 = (GGraph)GetChildAt(1);
			// m_Text_ShowName is the third child, so the two graphs before it must stay at indices
			// 0 and 1 for these casts to hold.
			m_Text_ShowName = (GTextField)GetChildAt(2);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
