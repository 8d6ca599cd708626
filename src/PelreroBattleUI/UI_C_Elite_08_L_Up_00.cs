/*
 * Exposes the four images and two transitions of the upper part of the Elite 08 left panel, bound
 * by position once the base class has built them.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_08_L_Up_00 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n33;
		public FairyGUI.GImage m_n34;
		public FairyGUI.GImage m_n32;
		public FairyGUI.GImage m_n35;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhphifb2au";

		public static UI_C_Elite_08_L_Up_00 CreateInstance()
		{
			return (UI_C_Elite_08_L_Up_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_08_L_Up_00");
		}
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Fields follow child positions, not name numbers: n32 sits at index 2, after n33 and
			// n34.
			m_n33 = (FairyGUI.GImage)base.GetChildAt(0);
			m_n34 = (FairyGUI.GImage)base.GetChildAt(1);
			m_n32 = (FairyGUI.GImage)base.GetChildAt(2);
			m_n35 = (FairyGUI.GImage)base.GetChildAt(3);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
