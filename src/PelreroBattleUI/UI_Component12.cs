/*
 * A button variant. CreateInstance builds Component12 from the PelreroBattleUI package.
 * ConstructFromXML binds its controller, a graph, two nested custom components and the m_Show,
 * m_Over and m_Up transitions by index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Component12 : GButton
	{
		public Controller m_button;
		public GGraph m_Size;
		public UI_C_Boss_16_Jixielan_Up_R m_C_Boss_16_Jixielan_R;
		public UI_C_Boss_16_Jixielan_Up_R_Model m_n03;
		public Transition m_Show;
		public Transition m_Over;
		public Transition m_Up;
		public const string URL = "ui://rkteh6xhp9slb235";

		public static UI_Component12 CreateInstance()
		{
			return (UI_Component12)UIPackage.CreateObject("PelreroBattleUI", "Component12");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_Size = (GGraph)GetChildAt(0);
			m_C_Boss_16_Jixielan_R = (UI_C_Boss_16_Jixielan_Up_R)GetChildAt(1);
			// Child 2 must be built as UI_C_Boss_16_Jixielan_Up_R_Model, a different class from
			// child 1, or this cast fails.
			m_n03 = (UI_C_Boss_16_Jixielan_Up_R_Model)GetChildAt(2);
			m_Show = GetTransitionAt(0);
			m_Over = GetTransitionAt(1);
			m_Up = GetTransitionAt(2);
		}
	}
}
