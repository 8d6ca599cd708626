/*
 * Caches a right-hand component, one image and a head component of the boss body, plus its Idle
 * transition. Each is read by index after the base class builds the tree.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_Show_Body_00 : GComponent
	{
		public UI_C_Elite_06_Show_Hand_R m_n54;
		public GImage m_n53;
		public UI_C_Elite_06_Show_Head_00 m_n47;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhr58zb2hk";

		public static UI_C_Elite_06_Show_Body_00 CreateInstance()
		{
			return (UI_C_Elite_06_Show_Body_00)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_Show_Body_00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n54 = (UI_C_Elite_06_Show_Hand_R)GetChildAt(0);
			// Only the middle child is an image; slots 0 and 2 must hold the hand and head
			// component types.
			m_n53 = (GImage)GetChildAt(1);
			m_n47 = (UI_C_Elite_06_Show_Head_00)GetChildAt(2);
			m_Idle = GetTransitionAt(0);
		}
	}
}
