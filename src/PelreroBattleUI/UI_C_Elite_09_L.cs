/*
 * Binds three image children and two transitions, m_Show and m_Idle, to fields by index once the
 * base construction has built them from the package.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_09_L : GComponent
	{
		public GImage m_n12;
		public GImage m_n13;
		public GImage m_n41;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhixq0b2ed";

		public static UI_C_Elite_09_L CreateInstance()
		{
			return (UI_C_Elite_09_L)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_09_L");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children and transitions are kept in separate lists, so each list starts again at
			// index 0.
			m_n12 = (GImage)GetChildAt(0);
			m_n13 = (GImage)GetChildAt(1);
			m_n41 = (GImage)GetChildAt(2);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
