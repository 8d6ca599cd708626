/*
 * Progress bar with a controller, seven images and five transitions cached by index. Callers can
 * play the join and exit transitions and choose among the green, orange and red transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Bar_Elite_08_BossHp : GProgressBar
	{
		public Controller m_Elite_08_Hp;
		public GImage m_n7;
		public GImage m_n8;
		public GImage m_n9;
		public GImage m_n6;
		public GImage m_n5;
		public GImage m_bar;
		public GImage m_n3;
		public Transition m_Join;
		public Transition m_Exit;
		public Transition m_Green;
		public Transition m_Orange;
		public Transition m_Red;
		public const string URL = "ui://rkteh6xhm6cnhl";

		public static UI_Bar_Elite_08_BossHp CreateInstance()
		{
			return (UI_Bar_Elite_08_BossHp)UIPackage.CreateObject("PelreroBattleUI", "Bar_Elite_08_BossHp");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			
			this.m_Elite_08_Hp = this.GetControllerAt(0);
			// Field names do not follow child order: m_n7 is index 0 and m_n6 is index 3, so go by
			// the index when editing.
			this.m_n7 = (GImage)this.GetChildAt(0);
			this.m_n8 = (GImage)this.GetChildAt(1);
			this.m_n9 = (GImage)this.GetChildAt(2);
			this.m_n6 = (GImage)this.GetChildAt(3);
			this.m_n5 = (GImage)this.GetChildAt(4);
			this.m_bar = (GImage)this.GetChildAt(5);
			this.m_n3 = (GImage)this.GetChildAt(6);
			// Transitions 0 to 4 are join, exit, green, orange and red, in that order.
			this.m_Join = this.GetTransitionAt(0);
			this.m_Exit = this.GetTransitionAt(1);
			this.m_Green = this.GetTransitionAt(2);
			this.m_Orange = this.GetTransitionAt(3);
			this.m_Red = this.GetTransitionAt(4);
		}
	}
}
