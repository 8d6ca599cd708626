/*
 * Wraps a FairyGUI component that holds two images around a nested bar and has two transitions.
 * Each child and transition is bound by its position in the component's lists.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_C_Bar_Hp_Component_1 : GComponent
	{
		public GImage m_n39;
		public UI_Bar_Elite_04_1 m_Bar_HP;
		public GImage m_n37;
		public Transition m_Show_1;
		public Transition m_Show_2;

		public const string URL = "ui://rkteh6xhdfehe1";

		public static UI_C_Bar_Hp_Component_1 CreateInstance()
		{
			return (UI_C_Bar_Hp_Component_1)UIPackage.CreateObject("PelreroBattleUI", "C_Bar_Hp_Component_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Indices must match the package layout. If the children are reordered, a cast throws
			// InvalidCastException.
			base.ConstructFromXML(xml);
			m_n39 = (GImage)GetChildAt(0);
			m_Bar_HP = (UI_Bar_Elite_04_1)GetChildAt(1);
			m_n37 = (GImage)GetChildAt(2);
			m_Show_1 = GetTransitionAt(0);
			m_Show_2 = GetTransitionAt(1);
		}
	}
}
