/*
 * Wraps a single UI_C_Boss_19_Item_Head child with idle and idle-start transitions by index.
 * UI_Component6 has the same layout with a different child type.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_Component7 : GComponent
	{
		public UI_C_Boss_19_Item_Head m_n104;
		public Transition m_Idle;
		public Transition m_Idle_Start;

		public const string URL = "ui://rkteh6xhdfhtb1yw";

		public static UI_Component7 CreateInstance()
		{
			return (UI_Component7)UIPackage.CreateObject("PelreroBattleUI", "Component7");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n104 = (UI_C_Boss_19_Item_Head)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
			m_Idle_Start = GetTransitionAt(1);
		}
	}
}
