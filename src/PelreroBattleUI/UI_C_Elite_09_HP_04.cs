/*
 * Exposes two images and two text fields of the Elite 09 HP info block, bound by child index once
 * the base class has built them.
 */
namespace PelreroBattleUI
{
	public class UI_C_Elite_09_HP_04 : FairyGUI.GComponent
	{
		public FairyGUI.GImage m_BJB_00;
		public FairyGUI.GImage m_BJB_01;
		public FairyGUI.GTextField m_Text_Tip;
		public FairyGUI.GTextField m_Text_Buff_Num;
		public const string URL = "ui://rkteh6xhixq0b2eb";

		public static UI_C_Elite_09_HP_04 CreateInstance()
		{
			return (UI_C_Elite_09_HP_04)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Elite_09_HP_04");
		}
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_BJB_00 = (FairyGUI.GImage)base.GetChildAt(0);
			m_BJB_01 = (FairyGUI.GImage)base.GetChildAt(1);
			// This component binds no transitions; only children 0 to 3 are read.
			m_Text_Tip = (FairyGUI.GTextField)base.GetChildAt(2);
			m_Text_Buff_Num = (FairyGUI.GTextField)base.GetChildAt(3);
		}
	}
}
