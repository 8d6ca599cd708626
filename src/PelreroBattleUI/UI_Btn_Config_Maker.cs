/*
 * Typed wrapper for a FairyGUI button with three images, a title and its shadow text, five
 * press-state transitions, and separate Show and Hide transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI {
	public class UI_Btn_Config_Maker : GButton {
		public const string URL = "ui://rkteh6xhjw67zb2t6";

		public Controller m_button;
		public GImage m_n21;
		public GImage m_Img_BackGround;
		public GImage m_n22;
		public GTextField m_Text_Title_Shadow;
		public GTextField m_Text_Title;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public Transition m_Show;
		public Transition m_Hide;

		public static UI_Btn_Config_Maker CreateInstance() {
			return (UI_Btn_Config_Maker)UIPackage.CreateObject("PelreroBattleUI", "Btn_Config_Maker");
		}

		public override void ConstructFromXML(XML xml) {
			// The base call must run first because it creates what the index lookups below read.
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n21 = (GImage)GetChildAt(0);
			m_Img_BackGround = (GImage)GetChildAt(1);
			m_n22 = (GImage)GetChildAt(2);
			// Index 3 is the shadow text and index 4 is the title. Both are GTextField, so
			// swapping them in the package would cause no cast error but would swap which field
			// each text lands in.
			m_Text_Title_Shadow = (GTextField)GetChildAt(3);
			m_Text_Title = (GTextField)GetChildAt(4);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_Show = GetTransitionAt(5);
			m_Hide = GetTransitionAt(6);
		}
	}
}
