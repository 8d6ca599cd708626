/*
 * Caches three head images and the Idle transition of the boss head, each by position once the
 * base class has built its children from layout data.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_Show_Head_00 : GComponent
	{
		public GImage m_n47;
		public GImage m_n45;
		public GImage m_n46;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2hi";

		public static UI_C_Elite_06_Show_Head_00 CreateInstance()
		{
			return (UI_C_Elite_06_Show_Head_00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Show_Head_00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// By id the index order is 47, 45, 46, so m_n47 is child 0 and m_n46 is child 2.
			m_n47 = (GImage)GetChildAt(0);
			m_n45 = (GImage)GetChildAt(1);
			m_n46 = (GImage)GetChildAt(2);
			m_Idle = GetTransitionAt(0);
		}
	}
}
