/*
 * Wraps the Elite 09 boss HP frame: two side pieces, two images, a nested info block and the boss
 * HP bar, plus Show and Idle transitions, read by index after base parsing.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_09_HP : FairyGUI.GComponent
	{
		public UI_C_Elite_09_HP_BJB_L m_HP_BJB_L;
		public UI_C_Elite_09_HP_BJB_L m_HP_BJB_R;
		public FairyGUI.GImage m_TK_BJB;
		public UI_C_Elite_09_HP_04 m_HP_04;
		public FairyGUI.GImage m_HP_BJB;
		public UI_Bar_Elite_09_BossHp m_BossHp;
		public FairyGUI.Transition m_Show;
		public FairyGUI.Transition m_Idle;
		public const string URL = "ui://rkteh6xhixq0b2ec";

		public static UI_C_Elite_09_HP CreateInstance()
		{
			return (UI_C_Elite_09_HP)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_09_HP");
		}
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_HP_BJB_L = (UI_C_Elite_09_HP_BJB_L)base.GetChildAt(0);
			// The right piece reuses the left piece's class, so both fields share one type and
			// differ only in position.
			m_HP_BJB_R = (UI_C_Elite_09_HP_BJB_L)base.GetChildAt(1);
			m_TK_BJB = (FairyGUI.GImage)base.GetChildAt(2);
			m_HP_04 = (UI_C_Elite_09_HP_04)base.GetChildAt(3);
			m_HP_BJB = (FairyGUI.GImage)base.GetChildAt(4);
			m_BossHp = (UI_Bar_Elite_09_BossHp)base.GetChildAt(5);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
