/*
 * Innermost right-hand part: one image and an Idle transition, cached after the base class has
 * built the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_Show_Hand_R_01 : GComponent
	{
		public GImage m_n51;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2hr";

		public static UI_C_Elite_06_Show_Hand_R_01 CreateInstance()
		{
			return (UI_C_Elite_06_Show_Hand_R_01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Show_Hand_R_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n51 = (GImage)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
