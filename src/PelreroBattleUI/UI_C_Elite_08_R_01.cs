/*
 * Wraps the inner right panel of Elite 08: fourteen images (three of them the level lights), a
 * boss HP bar and five transitions, each bound to a fixed child or transition index. The base
 * class must first build the tree from package XML; the fields are then read once and reused.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_08_R_01 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n21;
		public FairyGUI.GImage m_n28;
		public FairyGUI.GImage m_Linght_Level_F2;
		public FairyGUI.GImage m_Linght_Level_F1;
		public FairyGUI.GImage m_Linght_Level_B1;
		public FairyGUI.GImage m_n38;
		public FairyGUI.GImage m_n39;
		public FairyGUI.GImage m_n40;
		public FairyGUI.GImage m_n41;
		public FairyGUI.GImage m_n42;
		public FairyGUI.GImage m_n43;
		public FairyGUI.GImage m_n44;
		public FairyGUI.GImage m_n45;
		public FairyGUI.GImage m_n46;
		public UI_Bar_Elite_08_BossHp m_Bar_HP;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public FairyGUI.Transition m_1F;
		public FairyGUI.Transition m_2F;
		public FairyGUI.Transition m_3F;
		public const string URL = "ui://rkteh6xhphifb2as";

		public static UI_C_Elite_08_R_01 CreateInstance()
		{
			return (UI_C_Elite_08_R_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_08_R_01");
		}
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n21 = (FairyGUI.GImage)base.GetChildAt(0);
			m_n28 = (FairyGUI.GImage)base.GetChildAt(1);
			// The level lights come in the order F2, F1, B1 at indices 2 to 4, not in level order,
			// so code picking a light should use the named field.
			m_Linght_Level_F2 = (FairyGUI.GImage)base.GetChildAt(2);
			m_Linght_Level_F1 = (FairyGUI.GImage)base.GetChildAt(3);
			m_Linght_Level_B1 = (FairyGUI.GImage)base.GetChildAt(4);
			m_n38 = (FairyGUI.GImage)base.GetChildAt(5);
			m_n39 = (FairyGUI.GImage)base.GetChildAt(6);
			m_n40 = (FairyGUI.GImage)base.GetChildAt(7);
			m_n41 = (FairyGUI.GImage)base.GetChildAt(8);
			m_n42 = (FairyGUI.GImage)base.GetChildAt(9);
			m_n43 = (FairyGUI.GImage)base.GetChildAt(10);
			m_n44 = (FairyGUI.GImage)base.GetChildAt(11);
			m_n45 = (FairyGUI.GImage)base.GetChildAt(12);
			m_n46 = (FairyGUI.GImage)base.GetChildAt(13);
			// The HP bar is the last child, index 14; adding a child before it in the package
			// would shift this index and break the cast.
			m_Bar_HP = (UI_Bar_Elite_08_BossHp)base.GetChildAt(14);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
			m_1F = GetTransitionAt(2);
			m_2F = GetTransitionAt(3);
			m_3F = GetTransitionAt(4);
		}
	}
}
