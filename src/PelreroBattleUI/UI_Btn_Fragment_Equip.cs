/*
 * Typed wrapper for a FairyGUI button with one graph, one text field and six transitions covering
 * the up, over, selected-over and down looks.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI {
	public class UI_Btn_Fragment_Equip : GButton {
		public const string URL = "ui://rkteh6xhago41q";

		public Controller m_button;
		public GGraph m_Overview_Fragment_Btn_Equip;
		public GTextField m_n52;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToSelectedOver;
		public Transition m_SelectedOverToDown;
		public Transition m_DownToSelectedOver;
		public Transition m_DownToUp;

		public static UI_Btn_Fragment_Equip CreateInstance() {
			// Throws InvalidCastException if the object created from the package is not of this
			// class.
			return (UI_Btn_Fragment_Equip)UIPackage.CreateObject("PelreroBattleUI", "Btn_Fragment_Equip");
		}

		public override void ConstructFromXML(XML xml) {
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_Overview_Fragment_Btn_Equip = (GGraph)GetChildAt(0);
			m_n52 = (GTextField)GetChildAt(1);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToSelectedOver = GetTransitionAt(2);
			m_SelectedOverToDown = GetTransitionAt(3);
			// Index 4 goes from down back to selected-over and index 5 from down to up, so the
			// package must list its transitions in this order.
			m_DownToSelectedOver = GetTransitionAt(4);
			m_DownToUp = GetTransitionAt(5);
		}
	}
}
