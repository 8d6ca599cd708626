/*
 * Binds two images plus idle and show transitions by index. Transition 0 is idle and 1 is show,
 * the reverse of the order in UI_Component30.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_Component29 : GComponent
	{
		public GImage m_n155;
		public GImage m_n156;
		public Transition m_Idle;
		public Transition m_Show;

		public const string URL = "ui://rkteh6xhnil1b2ii";

		public static UI_Component29 CreateInstance()
		{
			return (UI_Component29)UIPackage.CreateObject("PelreroBattleUI", "Component29");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n155 = (GImage)GetChildAt(0);
			m_n156 = (GImage)GetChildAt(1);
			m_Idle = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
		}
	}
}
