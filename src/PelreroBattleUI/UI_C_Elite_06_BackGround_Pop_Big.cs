/*
 * Holds the twenty images of the large background layer and its Show transition, each read by
 * position once the base class has built the children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_BackGround_Pop_Big : GComponent
	{
		/// <summary>
		/// The first three fields are declared out of numeric order (30, 29, 27) because they
		/// follow the child order that ConstructFromXML reads.
		/// </summary>
		public GImage m_n30;
		public GImage m_n29;
		public GImage m_n27;
		public GImage m_n31;
		public GImage m_n32;
		public GImage m_n33;
		public GImage m_n43;
		public GImage m_n44;
		public GImage m_n45;
		public GImage m_n46;
		public GImage m_n47;
		public GImage m_n48;
		public GImage m_n49;
		public GImage m_n50;
		public GImage m_n51;
		public GImage m_n52;
		public GImage m_n53;
		public GImage m_n54;
		public GImage m_n55;
		public GImage m_n56;
		public Transition m_Show;

		public const string URL = "ui://rkteh6xhm6cnfi";

		public static UI_C_Elite_06_BackGround_Pop_Big CreateInstance()
		{
			return (UI_C_Elite_06_BackGround_Pop_Big)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_BackGround_Pop_Big");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child index and id differ: m_n30 is index 0 and m_n27 is index 2. From m_n43 at
			// index 6 onward, the id minus 37 gives the index, ending with m_n56 at 19.
			m_n30 = (GImage)GetChildAt(0);
			m_n29 = (GImage)GetChildAt(1);
			m_n27 = (GImage)GetChildAt(2);
			m_n31 = (GImage)GetChildAt(3);
			m_n32 = (GImage)GetChildAt(4);
			m_n33 = (GImage)GetChildAt(5);
			m_n43 = (GImage)GetChildAt(6);
			m_n44 = (GImage)GetChildAt(7);
			m_n45 = (GImage)GetChildAt(8);
			m_n46 = (GImage)GetChildAt(9);
			m_n47 = (GImage)GetChildAt(10);
			m_n48 = (GImage)GetChildAt(11);
			m_n49 = (GImage)GetChildAt(12);
			m_n50 = (GImage)GetChildAt(13);
			m_n51 = (GImage)GetChildAt(14);
			m_n52 = (GImage)GetChildAt(15);
			m_n53 = (GImage)GetChildAt(16);
			m_n54 = (GImage)GetChildAt(17);
			m_n55 = (GImage)GetChildAt(18);
			m_n56 = (GImage)GetChildAt(19);
			m_Show = GetTransitionAt(0);
		}
	}
}
