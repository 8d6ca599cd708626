/*
 * Binds a component of six images, one graph shape and two transitions. The graph at index 6 is
 * the only child that is not an image.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_FinalText_B_Qiangzhu : GComponent
	{
		public GImage m_n39;
		public GImage m_n40;
		public GImage m_n41;
		public GImage m_n42;
		public GImage m_n43;
		public GImage m_n44;
		public GGraph m_n45;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhp9slb24v";

		public static UI_C_Boss_FinalText_B_Qiangzhu CreateInstance()
		{
			return (UI_C_Boss_FinalText_B_Qiangzhu)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_FinalText_B_Qiangzhu");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n39 = (GImage)GetChildAt(0);
			m_n40 = (GImage)GetChildAt(1);
			m_n41 = (GImage)GetChildAt(2);
			m_n42 = (GImage)GetChildAt(3);
			m_n43 = (GImage)GetChildAt(4);
			m_n44 = (GImage)GetChildAt(5);
			// The cast to GGraph needs child 6 to be a shape. If an image takes its place, the
			// cast throws.
			m_n45 = (GGraph)GetChildAt(6);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
