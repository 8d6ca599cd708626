/*
 * Progress bar whose package item carries a controller, a fill graph, ten images and ten
 * transitions. ConstructFromXML copies each into a field by index, so callers can switch the
 * controller or play one transition per type without looking anything up by name.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_BossHp_FinalTest : GProgressBar
	{
		public Controller m_HpType;
		public GGraph m_bar;
		public GImage m_n5;
		public GImage m_n6;
		public GImage m_n7;
		public GImage m_n8;
		public GImage m_n9;
		public GImage m_n10;
		public GImage m_n11;
		public GImage m_n12;
		public GImage m_n13;
		public GImage m_n14;
		public Transition m_Type0;
		public Transition m_Type1;
		public Transition m_Type2;
		public Transition m_Type3;
		public Transition m_Type4;
		public Transition m_Type5;
		public Transition m_Type6;
		public Transition m_Type7;
		public Transition m_Type8;
		public Transition m_Type9;
		public const string URL = "ui://rkteh6xhhrflb1sw";

		public static UI_Bar_BossHp_FinalTest CreateInstance()
		{
			// The package must already be loaded, and the cast succeeds only if FairyGUI was told
			// to build this item as this class.
			return (UI_Bar_BossHp_FinalTest)UIPackage.CreateObject("PelreroBattleUI", "Bar_BossHp_FinalTest");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Controllers, children and transitions are indexed separately, so index 0 appears
			// three times with different meanings.
			this.m_HpType = this.GetControllerAt(0);
			this.m_bar = (GGraph)this.GetChildAt(0);
			this.m_n5 = (GImage)this.GetChildAt(1);
			this.m_n6 = (GImage)this.GetChildAt(2);
			this.m_n7 = (GImage)this.GetChildAt(3);
			this.m_n8 = (GImage)this.GetChildAt(4);
			this.m_n9 = (GImage)this.GetChildAt(5);
			this.m_n10 = (GImage)this.GetChildAt(6);
			this.m_n11 = (GImage)this.GetChildAt(7);
			this.m_n12 = (GImage)this.GetChildAt(8);
			this.m_n13 = (GImage)this.GetChildAt(9);
			this.m_n14 = (GImage)this.GetChildAt(10);
			// Transitions 0 to 9 map to m_Type0 to m_Type9 in order, so reordering them in the
			// editor silently swaps which field plays which one.
			this.m_Type0 = this.GetTransitionAt(0);
			this.m_Type1 = this.GetTransitionAt(1);
			this.m_Type2 = this.GetTransitionAt(2);
			this.m_Type3 = this.GetTransitionAt(3);
			this.m_Type4 = this.GetTransitionAt(4);
			this.m_Type5 = this.GetTransitionAt(5);
			this.m_Type6 = this.GetTransitionAt(6);
			this.m_Type7 = this.GetTransitionAt(7);
			this.m_Type8 = this.GetTransitionAt(8);
			this.m_Type9 = this.GetTransitionAt(9);
		}
	}
}
