/*
 * Binds a component of seven images and two transitions. The image fields are named with two-digit
 * numbers, and FairyGUI's construction step fills them in reverse numeric order. Every lookup is
 * positional, so the package layout fixes which field holds which child.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_23_P : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_13;
		public FairyGUI.GImage m_12;
		public FairyGUI.GImage m_11;
		public FairyGUI.GImage m_03;
		public FairyGUI.GImage m_02;
		public FairyGUI.GImage m_01;
		public FairyGUI.GImage m_00;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhnil1b2ih";

		public static UI_C_Boss_23_P CreateInstance()
		{
			return (UI_C_Boss_23_P)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_23_P");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Index 0 is m_13 and index 6 is m_00. The three fields numbered in the tens come
			// first (0 to 2), then the four numbered from 00 to 03 (3 to 6).
			m_13 = (FairyGUI.GImage)GetChildAt(0);
			m_12 = (FairyGUI.GImage)GetChildAt(1);
			m_11 = (FairyGUI.GImage)GetChildAt(2);
			m_03 = (FairyGUI.GImage)GetChildAt(3);
			m_02 = (FairyGUI.GImage)GetChildAt(4);
			m_01 = (FairyGUI.GImage)GetChildAt(5);
			m_00 = (FairyGUI.GImage)GetChildAt(6);
			// Two transitions are read, so the component must define at least two, or
			// GetTransitionAt(1) throws.
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
