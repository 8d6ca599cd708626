/*
 * Wraps C_Elite_12_BJ, which has four image children and three transitions. Unlike the Elite_11
 * components, it adds a third transition, Start, at index 2.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_12_BJ : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n5;
		public FairyGUI.GImage m_n6;
		public FairyGUI.GImage m_n7;
		public FairyGUI.GImage m_n8;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public FairyGUI.Transition m_Start;
		public const string URL = "ui://rkteh6xhixq0b2f8";

		public static UI_C_Elite_12_BJ CreateInstance()
		{
			return (UI_C_Elite_12_BJ)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_12_BJ");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n5 = (FairyGUI.GImage)GetChildAt(0);
			m_n6 = (FairyGUI.GImage)GetChildAt(1);
			m_n7 = (FairyGUI.GImage)GetChildAt(2);
			m_n8 = (FairyGUI.GImage)GetChildAt(3);
			// Transition indexes follow package order: Show is 0, Idle is 1 and Start is 2. If the
			// transitions are reordered in the package, the fields bind the wrong animations
			// without error, because all three share one type and no cast can catch it.
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
			m_Start = GetTransitionAt(2);
		}
	}
}
