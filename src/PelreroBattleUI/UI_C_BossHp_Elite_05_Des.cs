/*
 * Holds the description panel that sits inside the Elite_05 boss HP display: seven decorative
 * images and one text field. The owning display sets the font and the localized monster
 * description on the text field.
 */
namespace PelreroBattleUI {
	public class UI_C_BossHp_Elite_05_Des : FairyGUI.GComponent {
		public FairyGUI.GImage m_n43;
		public FairyGUI.GImage m_n44;
		public FairyGUI.GImage m_n45;
		public FairyGUI.GImage m_n42;
		public FairyGUI.GImage m_n47;
		public FairyGUI.GImage m_n48;
		public FairyGUI.GImage m_n49;
		public FairyGUI.GTextField m_Text_Des;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Hide;
		public const string URL = "ui://rkteh6xhk0zfb2r7";

		public static UI_C_BossHp_Elite_05_Des CreateInstance() {
			return (UI_C_BossHp_Elite_05_Des)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_05_Des");
		}

		/// <summary>
		/// Seven images, then the text field, then the two transitions are bound by index. The text
		/// field must stay at child index 7, because the owner reads m_Text_Des.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml) {
			base.ConstructFromXML(xml);

			m_n43 = (FairyGUI.GImage)GetChildAt(0);
			m_n44 = (FairyGUI.GImage)GetChildAt(1);
			m_n45 = (FairyGUI.GImage)GetChildAt(2);
			m_n42 = (FairyGUI.GImage)GetChildAt(3);
			m_n47 = (FairyGUI.GImage)GetChildAt(4);
			m_n48 = (FairyGUI.GImage)GetChildAt(5);
			m_n49 = (FairyGUI.GImage)GetChildAt(6);
			m_Text_Des = (FairyGUI.GTextField)GetChildAt(7);
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
		}
	}
}
