/*
 * Wraps the package component C_BossHp_Boss_21_Des. CreateInstance asks the PelreroBattleUI
 * package to build it. While it builds, ConstructFromXML binds five images, a text field and two
 * transitions to public fields, so callers can set the text and play m_Show or m_Hide.
 */
namespace PelreroBattleUI
{
	public class UI_C_BossHp_Boss_21_Des : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n91;
		public FairyGUI.GImage m_n92;
		public FairyGUI.GImage m_n93;
		public FairyGUI.GImage m_n94;
		public FairyGUI.GImage m_n95;
		public FairyGUI.GTextField m_Text_Des;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Hide;
		public const string URL = "ui://rkteh6xhk0zfb2qj";

		public static UI_C_BossHp_Boss_21_Des CreateInstance()
		{
			return (UI_C_BossHp_Boss_21_Des)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_21_Des");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// Base construction runs first so the children and transitions exist. Each field then
			// takes a fixed index, so reordering children in the package makes a cast throw or
			// silently binds the wrong child.
			base.ConstructFromXML(xml);

			this.m_n91 = (FairyGUI.GImage)this.GetChildAt(0);
			this.m_n92 = (FairyGUI.GImage)this.GetChildAt(1);
			this.m_n93 = (FairyGUI.GImage)this.GetChildAt(2);
			this.m_n94 = (FairyGUI.GImage)this.GetChildAt(3);
			this.m_n95 = (FairyGUI.GImage)this.GetChildAt(4);
			this.m_Text_Des = (FairyGUI.GTextField)this.GetChildAt(5);
			this.m_Show = this.GetTransitionAt(0);
			this.m_Hide = this.GetTransitionAt(1);
		}
	}
}
