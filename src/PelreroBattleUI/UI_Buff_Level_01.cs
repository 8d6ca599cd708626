/*
 * Wraps Buff_Level_01, whose child 0 is a UI_BuffLevel and whose transition 0 is m_Idle. The child
 * cast works only if the package builds that child as UI_BuffLevel.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Buff_Level_01 : GComponent
	{
		public UI_BuffLevel m_n75;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhtsgjb1zv";

		public static UI_Buff_Level_01 CreateInstance()
		{
			return (UI_Buff_Level_01)UIPackage.CreateObject("PelreroBattleUI", "Buff_Level_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n75 = (UI_BuffLevel)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
