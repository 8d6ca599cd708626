/*
 * Wraps the outer Boss 23 show component, which holds a nested UI_C_BossHp_Boss_23_Show_01 at
 * child 0 plus its own Show and Idle transitions.
 */
namespace PelreroBattleUI
{
	public class UI_C_BossHp_Boss_23_Show_00 : FairyGUI.GComponent
	{
		public UI_C_BossHp_Boss_23_Show_01 m_n2;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhnil1b2im";

		public static UI_C_BossHp_Boss_23_Show_00 CreateInstance()
		{
			return (UI_C_BossHp_Boss_23_Show_00)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_23_Show_00");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.m_n2 = (UI_C_BossHp_Boss_23_Show_01)this.GetChildAt(0);
			// These two transitions belong to this wrapper and are separate from the Show and Idle
			// transitions on m_n2.
			this.m_Show = this.GetTransitionAt(0);
			this.m_Idle = this.GetTransitionAt(1);
		}
	}
}
