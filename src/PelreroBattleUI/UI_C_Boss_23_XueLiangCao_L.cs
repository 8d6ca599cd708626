/*
 * Binds a component with three images and two transitions to typed fields. Children and
 * transitions are each looked up by position after base construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_23_XueLiangCao_L : GComponent
	{
		public GImage m_n161;
		public GImage m_n1;
		public GImage m_n159;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2i9";

		public static UI_C_Boss_23_XueLiangCao_L CreateInstance()
		{
			return (UI_C_Boss_23_XueLiangCao_L)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_23_XueLiangCao_L");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Field names do not follow index order: m_n161 is child 0 and m_n1 is child 1. Only
			// the position decides which image lands in which field.
			m_n161 = (GImage)GetChildAt(0);
			m_n1 = (GImage)GetChildAt(1);
			m_n159 = (GImage)GetChildAt(2);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
