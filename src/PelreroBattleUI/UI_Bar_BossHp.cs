/*
 * Exposes a package component's two images, text field and first transition as fields, filled by
 * position once FairyGUI constructs the object.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_BossHp : GComponent
	{
		public GImage m_n0;
		public GImage m_n4;
		public GTextField m_title;
		public Transition m_Show;
		public const string URL = "ui://rkteh6xhg6p598";

		public static UI_Bar_BossHp CreateInstance()
		{
			return (UI_Bar_BossHp)UIPackage.CreateObject("PelreroBattleUI", "Bar_BossHp");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Index order must match the editor's child order.
			this.m_n0 = (GImage)this.GetChildAt(0);
			this.m_n4 = (GImage)this.GetChildAt(1);
			this.m_title = (GTextField)this.GetChildAt(2);
			this.m_Show = this.GetTransitionAt(0);
		}
	}
}
