/*
 * Middle level of a nested chain: it caches a Show_1X child and six transitions after the base
 * class builds the tree from layout data.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_05_Show_0Y : GComponent
	{
		public UI_C_Elite_05_Show_1X m_Show_1X;
		public Transition m_State_0;
		public Transition m_State_1;
		public Transition m_State_2;
		public Transition m_Show;
		public Transition m_Idle;
		public Transition m_State_3;

		public const string URL = "ui://rkteh6xhwgeyyl";

		public static UI_C_Elite_05_Show_0Y CreateInstance()
		{
			return (UI_C_Elite_05_Show_0Y)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_05_Show_0Y");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Show_1X = (UI_C_Elite_05_Show_1X)GetChildAt(0);
			// Transition order differs from the neighbouring Show classes: the State transitions
			// come first and Show and Idle sit at indexes 3 and 4. Copying index numbers from
			// those classes would therefore pick the wrong animation.
			m_State_0 = GetTransitionAt(0);
			m_State_1 = GetTransitionAt(1);
			m_State_2 = GetTransitionAt(2);
			m_Show = GetTransitionAt(3);
			m_Idle = GetTransitionAt(4);
			m_State_3 = GetTransitionAt(5);
		}
	}
}
