/*
 * Binds one image and a UI_Component30 child, plus the m_Show and m_Idle transitions, by index.
 * The second child's own fields come from its class.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_11_BeiJing_R : GComponent
	{
		public GImage m_n9;
		public UI_Component30 m_n11;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhpgr5b2jd";

		public static UI_C_Elite_11_BeiJing_R CreateInstance()
		{
			return (UI_C_Elite_11_BeiJing_R)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_11_BeiJing_R");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n9 = (GImage)GetChildAt(0);
			// The second child is bound to UI_Component30 only if the package creates it as that
			// class.
			m_n11 = (UI_Component30)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
