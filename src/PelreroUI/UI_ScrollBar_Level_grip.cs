/*
 * Level scrollbar grip. It has one graph child and two transitions, bound by position.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_ScrollBar_Level_grip : GComponent
	{
		public GGraph m_n0;
		public Transition m_C;
		public Transition m_D;
		public const string URL = "ui://jsuuai76wkuk139";

		public static UI_ScrollBar_Level_grip CreateInstance()
		{
			return (UI_ScrollBar_Level_grip)UIPackage.CreateObject("PelreroUI", "ScrollBar_Level_grip");
		}

		public  override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n0 = (GGraph)GetChildAt(0);
			// Transitions 0 and 1 are stored under the names m_C and m_D.
			m_C = GetTransitionAt(0);
			m_D = GetTransitionAt(1);
		}
	}
}
