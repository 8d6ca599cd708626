/*
 * Progress bar whose fill is a graph rather than an image. It also has a shadow graph, a nested
 * UI_Bar_Point component, and show and idle transitions, all cached by index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Elite_02_Hp : GProgressBar
	{
		public GGraph m_bar;
		public GImage m_n2;
		public GGraph m_Shadow;
		public UI_Bar_Point m_n7;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhle408b";

		public static UI_Bar_Elite_02_Hp CreateInstance()
		{
			return (UI_Bar_Elite_02_Hp)UIPackage.CreateObject("PelreroBattleUI", "Bar_Elite_02_Hp");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.m_bar = (GGraph)this.GetChildAt(0);
			this.m_n2 = (GImage)this.GetChildAt(1);
			this.m_Shadow = (GGraph)this.GetChildAt(2);
			// The cast to UI_Bar_Point works only if that child was built as that class through
			// its own extension registration.
			this.m_n7 = (UI_Bar_Point)this.GetChildAt(3);
			this.m_Show = this.GetTransitionAt(0);
			this.m_Idle = this.GetTransitionAt(1);
		}
	}
}
