/*
 * Binds five image children of a component by index; it has no transitions or controllers, only
 * image references.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_Component28 : GComponent
	{
		public GImage m_n20;
		public GImage m_n19;
		public GImage m_n4;
		public GImage m_n5;
		public GImage m_n13;

		public const string URL = "ui://rkteh6xhmcyqb2hh";

		public static UI_Component28 CreateInstance()
		{
			return (UI_Component28)UIPackage.CreateObject("PelreroBattleUI", "Component28");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n20 = (GImage)GetChildAt(0);
			m_n19 = (GImage)GetChildAt(1);
			m_n4 = (GImage)GetChildAt(2);
			m_n5 = (GImage)GetChildAt(3);
			m_n13 = (GImage)GetChildAt(4);
		}
	}
}
