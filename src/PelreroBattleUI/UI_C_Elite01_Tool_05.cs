/*
 * Wraps a FairyGUI component holding two images and a text field. Once the base class has built
 * the children and the two transitions from the package XML, each field is bound to them by
 * position.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;
		
	public class UI_C_Elite01_Tool_05 : GComponent
	{
		public GImage m_n77;
		public GImage m_n78;
		public GTextField m_Text_Des;
		public Transition m_Show;
		public Transition m_Hide;
		public const string URL = "ui://rkteh6xhle405t";

		public static UI_C_Elite01_Tool_05 CreateInstance()
		{
			return (UI_C_Elite01_Tool_05)UIPackage.CreateObject("PelreroBattleUI", "C_Elite01_Tool_05");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n77 = (GImage)GetChildAt(0);
			m_n78 = (GImage)GetChildAt(1);
			m_Text_Des = (GTextField)GetChildAt(2);
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
		}
	}
}
