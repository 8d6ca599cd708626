/*
 * Uses the same five idle transitions, in the same index order, as UI_Component10, but child 0
 * here is a plain image. ConstructFromXML binds both after the base class has built the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Component11 : GComponent
	{
		public GImage m_n16;
		public Transition m_Idle_AB00;
		public Transition m_Idle_A;
		public Transition m_Idle_AB01;
		public Transition m_Idle_B;
		public Transition m_Idle_BA;
		public const string URL = "ui://rkteh6xhp9slb24s";

		public static UI_Component11 CreateInstance()
		{
			return (UI_Component11)UIPackage.CreateObject("PelreroBattleUI", "Component11");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n16 = (GImage)GetChildAt(0);
			m_Idle_AB00 = GetTransitionAt(0);
			m_Idle_A = GetTransitionAt(1);
			m_Idle_AB01 = GetTransitionAt(2);
			m_Idle_B = GetTransitionAt(3);
			m_Idle_BA = GetTransitionAt(4);
		}
	}
}
