/*
 * Binds six images plus show and idle transitions by index; UI_Component31 holds two of these.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_Component32 : GComponent
	{
		public GImage m_00;
		public GImage m_01;
		public GImage m_02;
		public GImage m_03;
		public GImage m_04;
		public GImage m_05;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhqefdb2jz";

		public static UI_Component32 CreateInstance()
		{
			return (UI_Component32)UIPackage.CreateObject("PelreroBattleUI", "Component32");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// m_00 through m_05 map to child indices 0 to 5, so the layout must keep exactly that
			// order for the casts to hold.
			m_00 = (GImage)GetChildAt(0);
			m_01 = (GImage)GetChildAt(1);
			m_02 = (GImage)GetChildAt(2);
			m_03 = (GImage)GetChildAt(3);
			m_04 = (GImage)GetChildAt(4);
			m_05 = (GImage)GetChildAt(5);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
