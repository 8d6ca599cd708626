/*
 * Caches a Hand_L01_00 component, one image and the Idle transition of the left hand, each by
 * position once the base class has built the tree.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_Show_Hand_L01 : GComponent
	{
		public UI_C_Elite_06_Show_Hand_L01_00 m_n52;
		public GImage m_n55;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2hj";

		public static UI_C_Elite_06_Show_Hand_L01 CreateInstance()
		{
			return (UI_C_Elite_06_Show_Hand_L01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Show_Hand_L01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n52 = (UI_C_Elite_06_Show_Hand_L01_00)GetChildAt(0);
			// This m_n55 is an image and has nothing to do with the m_n55 hand component in
			// Body_00_Hand; the names only repeat layout ids.
			m_n55 = (GImage)GetChildAt(1);
			m_Idle = GetTransitionAt(0);
		}
	}
}
