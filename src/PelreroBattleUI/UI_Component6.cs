/*
 * Wraps a single UI_C_Boss_19_Item_Head_Body child with idle and idle-start transitions, binding
 * index 0 to idle and index 1 to the start animation.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_Component6 : GComponent
	{
		public UI_C_Boss_19_Item_Head_Body m_n105;
		public Transition m_Idle;
		public Transition m_Idle_Start;

		public const string URL = "ui://rkteh6xhdfhtb1yv";

		public static UI_Component6 CreateInstance()
		{
			return (UI_Component6)UIPackage.CreateObject("PelreroBattleUI", "Component6");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n105 = (UI_C_Boss_19_Item_Head_Body)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
			m_Idle_Start = GetTransitionAt(1);
		}
	}
}
