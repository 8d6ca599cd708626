/*
 * Binds the Boss 23 pillar component in ConstructFromXML by index. It exposes two images, a nested
 * Pillar_Pop component, and six transitions, four of them numbered Show variants.
 */
namespace PelreroBattleUI
{
	public class UI_C_BossHp_Boss_23_Pillar : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n56;
		public FairyGUI.GImage m_n57;
		public UI_C_BossHp_Boss_23_Pillar_Pop m_n58;
		public FairyGUI.Transition m_Idle_Item;
		public FairyGUI.Transition m_Show_0;
		public FairyGUI.Transition m_Show_1;
		public FairyGUI.Transition m_Show_2;
		public FairyGUI.Transition m_Show_3;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhctom1ab";

		public static UI_C_BossHp_Boss_23_Pillar CreateInstance()
		{
			return (UI_C_BossHp_Boss_23_Pillar)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_23_Pillar");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.m_n56 = (FairyGUI.GImage)this.GetChildAt(0);
			this.m_n57 = (FairyGUI.GImage)this.GetChildAt(1);
			// The cast throws unless child 2 is a UI_C_BossHp_Boss_23_Pillar_Pop, so the two
			// images must stay at indices 0 and 1 ahead of it.
			this.m_n58 = (UI_C_BossHp_Boss_23_Pillar_Pop)this.GetChildAt(2);
			// m_Idle_Item takes transition index 0 and m_Idle the last index, 5. The four Show
			// variants sit at 1 to 4 in their numbered order.
			this.m_Idle_Item = this.GetTransitionAt(0);
			this.m_Show_0 = this.GetTransitionAt(1);
			this.m_Show_1 = this.GetTransitionAt(2);
			this.m_Show_2 = this.GetTransitionAt(3);
			this.m_Show_3 = this.GetTransitionAt(4);
			this.m_Idle = this.GetTransitionAt(5);
		}
	}
}
