/*
 * Progress bar bound to a controller, four images, a title field and three transitions. Callers
 * can then switch the controller state and play the show, live and third transitions without
 * searching by name.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Boss_22_Hp : GProgressBar
	{
		public Controller m_Test;
		public GImage m_n5;
		public GImage m_n3;
		public GImage m_n4;
		public GImage m_bar;
		public GTextField m_title;
		public Transition m_Show;
		public Transition m_Live;
		public Transition m_Weakness;
		public const string URL = "ui://rkteh6xhnxrvx6";

		public static UI_Bar_Boss_22_Hp CreateInstance()
		{
			return (UI_Bar_Boss_22_Hp)UIPackage.CreateObject("PelreroBattleUI", "Bar_Boss_22_Hp");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.m_Test = this.GetControllerAt(0);
			this.m_n5 = (GImage)this.GetChildAt(0);
			this.m_n3 = (GImage)this.GetChildAt(1);
			this.m_n4 = (GImage)this.GetChildAt(2);
			// m_bar is the fourth child, at index 3, so the three images before it draw beneath
			// the fill.
			this.m_bar = (GImage)this.GetChildAt(3);
			this.m_title = (GTextField)this.GetChildAt(4);
			this.m_Show = this.GetTransitionAt(0);
			this.m_Live = this.GetTransitionAt(1);
			this.m_Weakness = this.GetTransitionAt(2);
		}
	}
}
