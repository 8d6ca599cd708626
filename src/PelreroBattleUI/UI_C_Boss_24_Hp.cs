/*
 * Binds a component whose single child is a UI_Bar_Boss_24 and whose only transition is m_Show.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_24_Hp : GComponent
	{
		public UI_Bar_Boss_24 m_n4;
		public Transition m_Show;

		public const string URL = "ui://rkteh6xhwuyqb1v7";

		public static UI_C_Boss_24_Hp CreateInstance()
		{
			return (UI_C_Boss_24_Hp)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_24_Hp");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n4 = (UI_Bar_Boss_24)GetChildAt(0);
			m_Show = GetTransitionAt(0);
		}
	}
}
