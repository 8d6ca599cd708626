/*
 * Binds the package component C_BossHp_Boss_21_Shield after ConstructFromXML runs, exposing one
 * controller, a nested background component, an image, and Show/Hide transitions.
 */
namespace PelreroBattleUI
{
	public class UI_C_BossHp_Boss_21_Shield : FairyGUI.GComponent
	{
		public FairyGUI.Controller m_Type;
		public UI_C_BossHp_Boss_21_Shield_BackGround m_n84;
		public FairyGUI.GImage m_n85;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Hide;
		public const string URL = "ui://rkteh6xhhrflb1s2";

		public static UI_C_BossHp_Boss_21_Shield CreateInstance()
		{
			return (UI_C_BossHp_Boss_21_Shield)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_21_Shield");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.m_Type = this.GetControllerAt(0);
			// The cast throws unless child 0 is a UI_C_BossHp_Boss_21_Shield_BackGround instance,
			// so that nested component must stay first in the package.
			this.m_n84 = (UI_C_BossHp_Boss_21_Shield_BackGround)this.GetChildAt(0);
			this.m_n85 = (FairyGUI.GImage)this.GetChildAt(1);
			this.m_Show = this.GetTransitionAt(0);
			this.m_Hide = this.GetTransitionAt(1);
		}
	}
}
