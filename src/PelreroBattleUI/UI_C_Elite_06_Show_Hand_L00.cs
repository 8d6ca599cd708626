/*
 * One link in the left-hand chain: it caches a Hand_L01 child and an Idle transition after the
 * base class builds the component.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_Show_Hand_L00 : GComponent
	{
		public UI_C_Elite_06_Show_Hand_L01 m_n49;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2hs";

		public static UI_C_Elite_06_Show_Hand_L00 CreateInstance()
		{
			return (UI_C_Elite_06_Show_Hand_L00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Show_Hand_L00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Relies on the base call above having already created the child at index 0.
			m_n49 = (UI_C_Elite_06_Show_Hand_L01)GetChildAt(0);
			m_Idle = GetTransitionAt(0);
		}
	}
}
