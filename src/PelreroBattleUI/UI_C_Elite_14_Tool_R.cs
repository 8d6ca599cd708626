/*
 * Exposes the C_Elite_14_Tool_R component through typed fields. ConstructFromXML lets the base
 * class build the fourteen images and four transitions from XML, then binds each by position.
 * CreateInstance returns a ready instance from the PelreroBattleUI package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_14_Tool_R : GComponent
	{
		public GImage m_n35;
		public GImage m_n39;
		public GImage m_n1;
		public GImage m_n33;
		public GImage m_n34;
		public GImage m_n36;
		public GImage m_n37;
		public GImage m_n38;
		public GImage m_n43;
		public GImage m_n44;
		public GImage m_n45;
		public GImage m_n42;
		public GImage m_n41;
		public GImage m_n2;
		public Transition m_Red;
		public Transition m_Blue;
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhni2yb1rv";

		public static UI_C_Elite_14_Tool_R CreateInstance()
		{
			return (UI_C_Elite_14_Tool_R)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_14_Tool_R");
		}

		public override void ConstructFromXML(XML xml)
		{
			// The base class must run before any GetChildAt or GetTransitionAt call, or no
			// children exist yet.
			base.ConstructFromXML(xml);

			m_n35 = (GImage)GetChildAt(0);
			m_n39 = (GImage)GetChildAt(1);
			m_n1 = (GImage)GetChildAt(2);
			m_n33 = (GImage)GetChildAt(3);
			m_n34 = (GImage)GetChildAt(4);
			m_n36 = (GImage)GetChildAt(5);
			m_n37 = (GImage)GetChildAt(6);
			m_n38 = (GImage)GetChildAt(7);
			// Here m_n43, m_n44, m_n45, m_n42 and m_n41 take indexes 8 to 12, an order unlike the
			// left variant, so a shared field name does not mean the same position in both.
			m_n43 = (GImage)GetChildAt(8);
			m_n44 = (GImage)GetChildAt(9);
			m_n45 = (GImage)GetChildAt(10);
			m_n42 = (GImage)GetChildAt(11);
			m_n41 = (GImage)GetChildAt(12);
			m_n2 = (GImage)GetChildAt(13);
			// Transitions are indexed separately from children, so both counts start at 0.
			m_Red = GetTransitionAt(0);
			m_Blue = GetTransitionAt(1);
			m_Show = GetTransitionAt(2);
			m_Idle = GetTransitionAt(3);
		}
	}
}
