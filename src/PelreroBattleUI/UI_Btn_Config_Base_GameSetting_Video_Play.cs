/*
 * Typed wrapper for a FairyGUI button with two graph children, two image children and five
 * transitions between the up, over and down looks.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI {
	public class UI_Btn_Config_Base_GameSetting_Video_Play : GButton {
		public const string URL = "ui://rkteh6xhjw67zb2sn";

		public Controller m_button;
		public GGraph m_n105;
		public GImage m_n103;
		public GImage m_n104;
		public GGraph m_n106;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;

		public static UI_Btn_Config_Base_GameSetting_Video_Play CreateInstance() {
			// The cast to this class throws InvalidCastException if the package item is not built
			// as this type.
			return (UI_Btn_Config_Base_GameSetting_Video_Play)UIPackage.CreateObject("PelreroBattleUI", "Btn_Config_Base_GameSetting_Video_Play");
		}

		public override void ConstructFromXML(XML xml) {
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			// Graph and image children alternate at these indices, so reordering children in the
			// package breaks these casts.
			m_n105 = (GGraph)GetChildAt(0);
			m_n103 = (GImage)GetChildAt(1);
			m_n104 = (GImage)GetChildAt(2);
			m_n106 = (GGraph)GetChildAt(3);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
