/*
 * Binds a component of five images and two transitions. One instance of it appears twice in the
 * parent show component as two separate children.
 */
namespace PelreroBattleUI
{
	public partial class UI_C_Boss_23_Show_QianJing_R : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n35;
		public FairyGUI.GImage m_n37;
		public FairyGUI.GImage m_n32;
		public FairyGUI.GImage m_n31;
		public FairyGUI.GImage m_n36;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhnil1b2ig";

		public static UI_C_Boss_23_Show_QianJing_R CreateInstance()
		{
			return (UI_C_Boss_23_Show_QianJing_R)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Boss_23_Show_QianJing_R");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The field numbers are not in index order: index 0 is m_n35 and index 4 is m_n36,
			// with m_n37, m_n32 and m_n31 in between.
			m_n35 = (FairyGUI.GImage)GetChildAt(0);
			m_n37 = (FairyGUI.GImage)GetChildAt(1);
			m_n32 = (FairyGUI.GImage)GetChildAt(2);
			m_n31 = (FairyGUI.GImage)GetChildAt(3);
			m_n36 = (FairyGUI.GImage)GetChildAt(4);
			// The component has only show and idle transitions, at indices 0 and 1.
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
