/*
 * Binds the background that UI_C_BossHp_Boss_21_Shield holds as its child 0, exposing a graph, an
 * image, and Show/Hide transitions once ConstructFromXML has run.
 */
namespace PelreroBattleUI
{
	public class UI_C_BossHp_Boss_21_Shield_BackGround : FairyGUI.GComponent
	{
		public FairyGUI.GGraph m_n86;
		public FairyGUI.GImage m_n84;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Hide;
		public const string URL = "ui://rkteh6xhhrflb1s3";

		public static UI_C_BossHp_Boss_21_Shield_BackGround CreateInstance()
		{
			return (UI_C_BossHp_Boss_21_Shield_BackGround)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_21_Shield_BackGround");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The graph must stay at index 0 and the image at index 1, or the casts throw.
			this.m_n86 = (FairyGUI.GGraph)this.GetChildAt(0);
			this.m_n84 = (FairyGUI.GImage)this.GetChildAt(1);
			this.m_Show = this.GetTransitionAt(0);
			this.m_Hide = this.GetTransitionAt(1);
		}
	}
}
