/*
 * Binds the innermost Boss 23 show component, held by Show_01 at child 1, exposing three images
 * and its own Show and Idle transitions.
 */
namespace PelreroBattleUI
{
	public class UI_C_BossHp_Boss_23_Show_Head : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n12;
		public FairyGUI.GImage m_n9;
		public FairyGUI.GImage m_n11;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhctom1aj";

		public static UI_C_BossHp_Boss_23_Show_Head CreateInstance()
		{
			return (UI_C_BossHp_Boss_23_Show_Head)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_23_Show_Head");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// Field names do not follow child order: m_n12 is child 0, m_n9 child 1 and m_n11
			// child 2.
			this.m_n12 = (FairyGUI.GImage)this.GetChildAt(0);
			this.m_n9 = (FairyGUI.GImage)this.GetChildAt(1);
			this.m_n11 = (FairyGUI.GImage)this.GetChildAt(2);
			this.m_Show = this.GetTransitionAt(0);
			this.m_Idle = this.GetTransitionAt(1);
		}
	}
}
