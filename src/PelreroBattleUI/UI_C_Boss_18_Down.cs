/*
 * Binds two nested components and two transitions of a FairyGUI component. Child 0 is a
 * UI_C_Boss_18_Down_1 and child 1 is a UI_C_Boss_18_Down_0, each cast by position after the base
 * construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_18_Down : GComponent
	{
		public UI_C_Boss_18_Down_1 m_n178;
		/// <summary>
		/// Holds the whole UI_C_Boss_18_Down_0 child, not the image field of the same name inside
		/// that component.
		/// </summary>
		public UI_C_Boss_18_Down_0 m_Lian_L31;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhfy90b1xm";

		public static UI_C_Boss_18_Down CreateInstance()
		{
			return (UI_C_Boss_18_Down)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_18_Down");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n178 = (UI_C_Boss_18_Down_1)GetChildAt(0);
			m_Lian_L31 = (UI_C_Boss_18_Down_0)GetChildAt(1);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
