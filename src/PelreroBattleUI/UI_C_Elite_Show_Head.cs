/*
 * Exposes C_Elite_Show_Head, which has three images and a single Idle transition. Each is bound by
 * position after the base class constructs the component from XML.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_Show_Head : GComponent
	{
		public GImage m_n38;
		public GImage m_n39;
		public GImage m_n40;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhixq0b2cw";

		public static UI_C_Elite_Show_Head CreateInstance()
		{
			return (UI_C_Elite_Show_Head)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_Show_Head");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n38 = (GImage)GetChildAt(0);
			m_n39 = (GImage)GetChildAt(1);
			m_n40 = (GImage)GetChildAt(2);
			// Index 0 is the only transition this component binds.
			m_Idle = GetTransitionAt(0);
		}
	}
}
