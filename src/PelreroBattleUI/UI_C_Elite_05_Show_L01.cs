/*
 * Leaf of the Elite 05 side part: after the base class constructs the component from layout data,
 * ten images and two transitions are cached in fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_05_Show_L01 : GComponent
	{
		public GImage m_n57;
		public GImage m_n53;
		public GImage m_n42;
		public GImage m_n43;
		public GImage m_n51;
		public GImage m_n59;
		public GImage m_n62;
		public GImage m_n63;
		public GImage m_n64;
		public GImage m_n65;
		public Transition m_Show;
		public Transition m_Idle;

		public const string URL = "ui://rkteh6xhixq0b2dk";

		public static UI_C_Elite_05_Show_L01 CreateInstance()
		{
			return (UI_C_Elite_05_Show_L01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_05_Show_L01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Ten fixed positions, 0 to 9, are read, so the layout must keep exactly these image
			// children in this order for each lookup to land on the intended image.
			m_n57 = (GImage)GetChildAt(0);
			m_n53 = (GImage)GetChildAt(1);
			m_n42 = (GImage)GetChildAt(2);
			m_n43 = (GImage)GetChildAt(3);
			m_n51 = (GImage)GetChildAt(4);
			m_n59 = (GImage)GetChildAt(5);
			m_n62 = (GImage)GetChildAt(6);
			m_n63 = (GImage)GetChildAt(7);
			m_n64 = (GImage)GetChildAt(8);
			m_n65 = (GImage)GetChildAt(9);
			m_Show = GetTransitionAt(0);
			m_Idle = GetTransitionAt(1);
		}
	}
}
