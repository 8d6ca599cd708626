/*
 * Progress bar with a graph fill and a nested UI_C_Elite_07_Show_00 component, plus idle and show
 * transitions, all bound by index after construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Elite_07_Show : GProgressBar
	{
		public GGraph m_bar;
		public UI_C_Elite_07_Show_00 m_n23;
		public Transition m_Idle;
		public Transition m_Show;
		public const string URL = "ui://rkteh6xhwkuk136";

		public static UI_Bar_Elite_07_Show CreateInstance()
		{
			return (UI_Bar_Elite_07_Show)UIPackage.CreateObject("PelreroBattleUI", "Bar_Elite_07_Show");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.m_bar = (GGraph)this.GetChildAt(0);
			this.m_n23 = (UI_C_Elite_07_Show_00)this.GetChildAt(1);
			// The transition order here is idle then show, the reverse of UI_Bar_Elite_02_Hp, so
			// indexes do not carry over between classes.
			this.m_Idle = this.GetTransitionAt(0);
			this.m_Show = this.GetTransitionAt(1);
		}
	}
}
