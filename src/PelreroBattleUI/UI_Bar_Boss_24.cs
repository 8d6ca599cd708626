/*
 * Progress bar combining a controller, two images, a list and three transitions. ConstructFromXML
 * stores each by its own index, so callers can drive idle states, play the show effect and fill
 * the list.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Boss_24 : GProgressBar
	{
		public Controller m_Idle;
		public GImage m_n0;
		public GImage m_bar;
		public GList m_n3;
		public Transition m_Idle_Item;
		public Transition m_Idle_2;
		public Transition m_Show;
		public const string URL = "ui://rkteh6xhhrflb1up";

		public static UI_Bar_Boss_24 CreateInstance()
		{
			return (UI_Bar_Boss_24)UIPackage.CreateObject("PelreroBattleUI", "Bar_Boss_24");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.m_Idle = this.GetControllerAt(0);
			this.m_n0 = (GImage)this.GetChildAt(0);
			this.m_bar = (GImage)this.GetChildAt(1);
			// m_n3 is the list itself; its items are not bound here.
			this.m_n3 = (GList)this.GetChildAt(2);
			this.m_Idle_Item = this.GetTransitionAt(0);
			this.m_Idle_2 = this.GetTransitionAt(1);
			this.m_Show = this.GetTransitionAt(2);
		}
	}
}
