/*
 * Binds five images and the m_Show and m_Idle transitions by position, with no nested components.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_11_R : GComponent
	{
		public GImage m_n6;
		public GImage m_n11;
		public GImage m_n12;
		public GImage m_n18;
		public GImage m_n19;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhpgr5b2jc";

		public static UI_C_Elite_11_R CreateInstance()
		{
			return (UI_C_Elite_11_R)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_R");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Images take indices 0 to 4 regardless of their field numbers. Adding a child in the
			// package before index 4 shifts these bindings.
			m_n6 = (GImage)GetChildAt(0);
			m_n11 = (GImage)GetChildAt(1);
			m_n12 = (GImage)GetChildAt(2);
			m_n18 = (GImage)GetChildAt(3);
			m_n19 = (GImage)GetChildAt(4);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
