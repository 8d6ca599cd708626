/*
 * Holds the description panel that sits inside the Elite_02 boss HP display. The owner writes the
 * monster's localized description into its text field after setting the font.
 */
namespace PelreroBattleUI {
	public class UI_C_BossHp_Elite_02_Des : FairyGUI.GComponent {
		public FairyGUI.GImage m_n38;
		public FairyGUI.GTextField m_Text_Des;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Hide;
		public const string URL = "ui://rkteh6xhk0zfb2rp";

		public static UI_C_BossHp_Elite_02_Des CreateInstance() {
			return (UI_C_BossHp_Elite_02_Des)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_02_Des");
		}

		/// <summary>
		/// Binds the image, the text field and the show and hide transitions by index, so the order
		/// must match the package layout.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml) {
			base.ConstructFromXML(xml);

			m_n38 = (FairyGUI.GImage)GetChildAt(0);
			m_Text_Des = (FairyGUI.GTextField)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
		}
	}
}
