/*
 * Binds a FairyGUI component with two images, a nested bar and one transition, looking each up by
 * index after the base class builds the children.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_C_Bar_Hp_Component_2 : GComponent
	{
		public GImage m_n39;
		public UI_Bar_Elite_04_2 m_Bar_HP;
		public GImage m_n37;
		public Transition m_Show;

		public const string URL = "ui://rkteh6xhdfehe5";

		/// <summary>
		/// The cast fails unless the package returns an object of this class for the named item.
		/// </summary>
		public static UI_C_Bar_Hp_Component_2 CreateInstance()
		{
			return (UI_C_Bar_Hp_Component_2)UIPackage.CreateObject("PelreroBattleUI", "C_Bar_Hp_Component_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_n39 = (GImage)GetChildAt(0);
			m_Bar_HP = (UI_Bar_Elite_04_2)GetChildAt(1);
			m_n37 = (GImage)GetChildAt(2);
			m_Show = GetTransitionAt(0);
		}
	}
}
