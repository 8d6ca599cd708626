/*
 * Wraps Component15, binding its image at child 0 and its m_Idle transition at index 0 after the
 * base class builds them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Component15 : GComponent
	{
		public GImage m_n0;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhp9slb238";

		public static UI_Component15 CreateInstance()
		{
			return (UI_Component15)UIPackage.CreateObject("PelreroBattleUI", "Component15");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n0 = (GImage)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
