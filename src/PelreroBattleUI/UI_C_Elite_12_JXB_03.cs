/*
 * Wraps C_Elite_12_JXB_03, the first child of JXB_02. It holds three images and two instances of
 * the same JXB_03_L type at indexes 1 and 2, plus eight transitions.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_12_JXB_03 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n17;
		public UI_C_Elite_12_JXB_03_L m_n18;
		public UI_C_Elite_12_JXB_03_L m_n24;
		public FairyGUI.GImage m_n22;
		public FairyGUI.GImage m_n23;
		public FairyGUI.Transition m_L_Idle;
		public FairyGUI.Transition m_R_Idle;
		public FairyGUI.Transition m_Idle_A;
		public FairyGUI.Transition m_Idle_B;
		public FairyGUI.Transition m_L_Start;
		public FairyGUI.Transition m_R_Start;
		public FairyGUI.Transition m_Start_A;
		public FairyGUI.Transition m_Start_B;
		public const string URL = "ui://rkteh6xhixq0b2ew";

		public static UI_C_Elite_12_JXB_03 CreateInstance()
		{
			return (UI_C_Elite_12_JXB_03)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_JXB_03");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n17 = (FairyGUI.GImage)GetChildAt(0);
			// m_n18 and m_n24 share a type but are distinct children, and each has its own m_n18
			// image inside.
			m_n18 = (UI_C_Elite_12_JXB_03_L)GetChildAt(1);
			m_n24 = (UI_C_Elite_12_JXB_03_L)GetChildAt(2);
			m_n22 = (FairyGUI.GImage)GetChildAt(3);
			m_n23 = (FairyGUI.GImage)GetChildAt(4);
			// The eight transitions run L_Idle, R_Idle, Idle_A, Idle_B, L_Start, R_Start, Start_A,
			// Start_B at indexes 0 to 7, with no Show transitions.
			m_L_Idle = GetTransitionAt(0);
			m_R_Idle = GetTransitionAt(1);
			m_Idle_A = GetTransitionAt(2);
			m_Idle_B = GetTransitionAt(3);
			m_L_Start = GetTransitionAt(4);
			m_R_Start = GetTransitionAt(5);
			m_Start_A = GetTransitionAt(6);
			m_Start_B = GetTransitionAt(7);
		}
	}
}
