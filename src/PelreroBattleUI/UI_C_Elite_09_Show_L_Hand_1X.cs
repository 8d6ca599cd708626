/*
 * Wrapper that appears twice in UI_C_Elite_09_Show_0X. It binds a single
 * UI_C_Elite_09_Show_L_Hand_2R child and two transitions, so the hand images sit two component
 * levels deep.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_09_Show_L_Hand_1X : GComponent
	{
		public UI_C_Elite_09_Show_L_Hand_2R m_Show_L_Hand;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhixq0b2ei";

		public static UI_C_Elite_09_Show_L_Hand_1X CreateInstance()
		{
			return (UI_C_Elite_09_Show_L_Hand_1X)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_09_Show_L_Hand_1X");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Its only child must be a UI_C_Elite_09_Show_L_Hand_2R, or the cast throws.
			m_Show_L_Hand = (UI_C_Elite_09_Show_L_Hand_2R)GetChildAt(0);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
