/*
 * Progress bar whose background image, fill image, title text and single transition are cached by
 * index after FairyGUI constructs it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Boss_22_Shield : GProgressBar
	{
		public GImage m_n4;
		public GImage m_bar;
		public GTextField m_title;
		public Transition m_Show;
		public const string URL = "ui://rkteh6xhnxrvx8";

		public static UI_Bar_Boss_22_Shield CreateInstance()
		{
			return (UI_Bar_Boss_22_Shield)UIPackage.CreateObject("PelreroBattleUI", "Bar_Boss_22_Shield");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.m_n4 = (GImage)this.GetChildAt(0);
			this.m_bar = (GImage)this.GetChildAt(1);
			// Index 2 must remain a text field or this cast throws.
			this.m_title = (GTextField)this.GetChildAt(2);
			this.m_Show = this.GetTransitionAt(0);
		}
	}
}
