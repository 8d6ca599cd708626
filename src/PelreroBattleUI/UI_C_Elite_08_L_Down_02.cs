/*
 * Exposes the four images and two transitions of the lower part of the Elite 08 left panel, bound
 * by index after base construction.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_08_L_Down_02 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n17;
		public FairyGUI.GImage m_n33;
		public FairyGUI.GImage m_n34;
		public FairyGUI.GImage m_n35;
		public FairyGUI.Transition m_Idle;
		public FairyGUI.Transition m_Show;
		public const string URL = "ui://rkteh6xhphifb2at";

		public static UI_C_Elite_08_L_Down_02 CreateInstance()
		{
			return (UI_C_Elite_08_L_Down_02)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_08_L_Down_02");
		}
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_n17 = (FairyGUI.GImage)base.GetChildAt(0);
			m_n33 = (FairyGUI.GImage)base.GetChildAt(1);
			m_n34 = (FairyGUI.GImage)base.GetChildAt(2);
			m_n35 = (FairyGUI.GImage)base.GetChildAt(3);
			// Here Idle is transition 0 and Show is 1, the reverse of the up part, so each class
			// follows its own component's order.
			m_Idle = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
		}
	}
}
