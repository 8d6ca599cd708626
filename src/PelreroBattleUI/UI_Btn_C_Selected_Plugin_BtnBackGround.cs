/*
 * Wraps a FairyGUI button component from the PelreroBattleUI package and exposes its controller,
 * image child and five hover and press transitions as typed fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI {
	public class UI_Btn_C_Selected_Plugin_BtnBackGround : GButton {
		public const string URL = "ui://rkteh6xhjwgwb2nt";

		public Controller m_button;
		public GImage m_n15;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;

		public static UI_Btn_C_Selected_Plugin_BtnBackGround CreateInstance() {
			return (UI_Btn_C_Selected_Plugin_BtnBackGround)UIPackage.CreateObject("PelreroBattleUI", "Btn_C_Selected_Plugin_BtnBackGround");
		}

		public override void ConstructFromXML(XML xml) {
			base.ConstructFromXML(xml);

			// The fields are filled by position, so the indices must match the component's child
			// and transition order in the package. The base call must run first because it creates
			// them.
			m_button = GetControllerAt(0);
			m_n15 = (GImage)GetChildAt(0);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
