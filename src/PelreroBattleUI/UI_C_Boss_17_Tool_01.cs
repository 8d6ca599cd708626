/*
 * Binds two image children and two transitions of a FairyGUI component, built from the
 * PelreroBattleUI package, to public fields once ConstructFromXML has run.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_17_Tool_01 : GComponent
	{
		public GImage m_n5;
		public GImage m_n6;
		public Transition m_Flow;
		public Transition m_Idel;
		public const string URL = "ui://rkteh6xhk581j9";

		public static UI_C_Boss_17_Tool_01 CreateInstance()
		{
			return (UI_C_Boss_17_Tool_01)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_17_Tool_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n5 = (GImage)GetChildAt(0);
			m_n6 = (GImage)GetChildAt(1);
			// Transitions are bound by index: m_Flow is transition 0 and m_Idel is transition 1.
			m_Flow = GetTransitionAt(0);
			m_Idel = GetTransitionAt(1);
		}
	}
}
