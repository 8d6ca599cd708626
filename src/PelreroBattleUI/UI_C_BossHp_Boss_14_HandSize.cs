/*
 * Binds a component with two children of the same hand type plus show and idle transitions, each
 * by index in package order.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_C_BossHp_Boss_14_HandSize : GComponent
	{
		public UI_C_Elite_14_Show_Hand_L m_n47;
		public UI_C_Elite_14_Show_Hand_L m_n48;
		public Transition m_Show;
		public Transition m_Idle_Item;

		public const string URL = "ui://rkteh6xhdv9tb2og";

		public static UI_C_BossHp_Boss_14_HandSize CreateInstance()
		{
			return (UI_C_BossHp_Boss_14_HandSize)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_14_HandSize");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Both fields share one type, so swapping the two children in the package still casts
			// but exchanges which field points where.
			m_n47 = (UI_C_Elite_14_Show_Hand_L)GetChildAt(0);
			m_n48 = (UI_C_Elite_14_Show_Hand_L)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle_Item = GetTransitionAt(1);
		}
	}
}
