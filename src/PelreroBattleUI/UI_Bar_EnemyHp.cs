/*
 * Progress bar caching five images, with the fill at index 3, and three color transitions by index
 * after FairyGUI builds it. Callers choose which color transition to play.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_EnemyHp : GProgressBar
	{
		public GImage m_n0;
		public GImage m_n4;
		public GImage m_n2;
		public GImage m_bar;
		public GImage m_n5;
		public Transition m_green;
		public Transition m_yellow;
		public Transition m_red;
		public const string URL = "ui://rkteh6xhm0kk16j";

		public static UI_Bar_EnemyHp CreateInstance()
		{
			return (UI_Bar_EnemyHp)UIPackage.CreateObject("PelreroBattleUI", "Bar_EnemyHp");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.m_n0 = (GImage)this.GetChildAt(0);
			this.m_n4 = (GImage)this.GetChildAt(1);
			this.m_n2 = (GImage)this.GetChildAt(2);
			this.m_bar = (GImage)this.GetChildAt(3);
			this.m_n5 = (GImage)this.GetChildAt(4);
			// Transitions are bound green, yellow and red for indexes 0, 1 and 2, so the editor's
			// transition order must stay the same.
			this.m_green = this.GetTransitionAt(0);
			this.m_yellow = this.GetTransitionAt(1);
			this.m_red = this.GetTransitionAt(2);
		}
	}
}
