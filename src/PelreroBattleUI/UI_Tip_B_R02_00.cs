/*
 * Wraps a FairyGUI tip component whose only bound child is a nested UI_Tip_B_R02_01, plus its own
 * idle transition.
 */
using PelreroBattleUI;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Tip_B_R02_00 : GComponent
	{
		public UI_Tip_B_R02_01 m_Tip0_R02;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xheywpb20h";

		public static UI_Tip_B_R02_00 CreateInstance()
		{
			return (UI_Tip_B_R02_00)UIPackage.CreateObject("PelreroBattleUI","Tip_B_R02_00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 must be that nested component, or this cast throws.
			m_Tip0_R02 = (UI_Tip_B_R02_01)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
