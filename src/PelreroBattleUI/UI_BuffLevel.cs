/*
 * Binds the BuffLevel component from the PelreroBattleUI package, taking its image at child 0 and
 * its m_Text_BuffLevel text field at child 1 once the base class has built them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_BuffLevel : GComponent
	{
		public GImage m_n75;
		public GTextField m_Text_BuffLevel;
		public const string URL = "ui://rkteh6xhj33ub1wv";

		public static UI_BuffLevel CreateInstance()
		{
			return (UI_BuffLevel)UIPackage.CreateObject("PelreroBattleUI", "BuffLevel");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n75 = (GImage)GetChildAt(0);
			m_Text_BuffLevel = (GTextField)GetChildAt(1);
		}
	}
}
