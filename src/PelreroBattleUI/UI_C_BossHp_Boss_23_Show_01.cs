/*
 * Binds the middle layer of the Boss 23 show nesting, held by Show_00. It exposes three images
 * around a nested Show_Head component, plus Show and Idle transitions.
 */
namespace PelreroBattleUI
{
	public class UI_C_BossHp_Boss_23_Show_01 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n12;
		public UI_C_BossHp_Boss_23_Show_Head m_n9;
		public FairyGUI.GImage m_n10;
		public FairyGUI.GImage m_n11;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhctom1ad";

		public static UI_C_BossHp_Boss_23_Show_01 CreateInstance()
		{
			return (UI_C_BossHp_Boss_23_Show_01)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_23_Show_01");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.m_n12 = (FairyGUI.GImage)this.GetChildAt(0);
			// The nested head sits between image children 0, 2 and 3, so its index is 1, and the
			// cast throws if another type is there.
			this.m_n9 = (UI_C_BossHp_Boss_23_Show_Head)this.GetChildAt(1);
			this.m_n10 = (FairyGUI.GImage)this.GetChildAt(2);
			this.m_n11 = (FairyGUI.GImage)this.GetChildAt(3);
			this.m_Show = this.GetTransitionAt(0);
			this.m_Idle = this.GetTransitionAt(1);
		}
	}
}
