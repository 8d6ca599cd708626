namespace PelreroBattleUI
{
	/// <summary>
	/// Binds the Boss 22 description box: an image at child 0 and, at child 1, the text field that
	/// UI_C_BossHp_Boss_22.SetDescription writes into.
	/// </summary>
	public class UI_C_BossHp_Boss_22_Text_Des : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_n58;
		public FairyGUI.GTextField m_Text_Boss_Des;
		public const string URL = "ui://rkteh6xhoe2qb2ot";

		public static UI_C_BossHp_Boss_22_Text_Des CreateInstance()
		{
			return (UI_C_BossHp_Boss_22_Text_Des)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_22_Text_Des");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			this.m_n58 = (FairyGUI.GImage)this.GetChildAt(0);
			this.m_Text_Boss_Des = (FairyGUI.GTextField)this.GetChildAt(1);
		}
	}
}
