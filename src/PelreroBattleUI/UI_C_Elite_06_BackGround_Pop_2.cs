/*
 * Caches the twenty-five images and the single Show transition of a background layer. Each child
 * is read by position after the base class has built the component from its package layout.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Elite_06_BackGround_Pop_2 : GComponent
	{
		/// <summary>
		/// The field numbers are layout ids with a gap between 42 and 59, so they do not match
		/// child indexes.
		/// </summary>
		public GImage m_n28;
		public GImage m_n35;
		public GImage m_n36;
		public GImage m_n37;
		public GImage m_n38;
		public GImage m_n39;
		public GImage m_n40;
		public GImage m_n41;
		public GImage m_n42;
		public GImage m_n59;
		public GImage m_n60;
		public GImage m_n61;
		public GImage m_n62;
		public GImage m_n63;
		public GImage m_n64;
		public GImage m_n65;
		public GImage m_n66;
		public GImage m_n67;
		public GImage m_n68;
		public GImage m_n69;
		public GImage m_n70;
		public GImage m_n71;
		public GImage m_n72;
		public GImage m_n73;
		public GImage m_n74;
		public Transition m_Show;

		public const string URL = "ui://rkteh6xhm6cnfj";

		public static UI_C_Elite_06_BackGround_Pop_2 CreateInstance()
		{
			return (UI_C_Elite_06_BackGround_Pop_2)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_06_BackGround_Pop_2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Indexes run from 0 to 24 with no gaps, so m_n28 is child 0, m_n42 is child 8 and
			// m_n59 is child 9. Removing or reordering any child in the layout shifts every later
			// lookup.
			m_n28 = (GImage)GetChildAt(0);
			m_n35 = (GImage)GetChildAt(1);
			m_n36 = (GImage)GetChildAt(2);
			m_n37 = (GImage)GetChildAt(3);
			m_n38 = (GImage)GetChildAt(4);
			m_n39 = (GImage)GetChildAt(5);
			m_n40 = (GImage)GetChildAt(6);
			m_n41 = (GImage)GetChildAt(7);
			m_n42 = (GImage)GetChildAt(8);
			m_n59 = (GImage)GetChildAt(9);
			m_n60 = (GImage)GetChildAt(10);
			m_n61 = (GImage)GetChildAt(11);
			m_n62 = (GImage)GetChildAt(12);
			m_n63 = (GImage)GetChildAt(13);
			m_n64 = (GImage)GetChildAt(14);
			m_n65 = (GImage)GetChildAt(15);
			m_n66 = (GImage)GetChildAt(16);
			m_n67 = (GImage)GetChildAt(17);
			m_n68 = (GImage)GetChildAt(18);
			m_n69 = (GImage)GetChildAt(19);
			m_n70 = (GImage)GetChildAt(20);
			m_n71 = (GImage)GetChildAt(21);
			m_n72 = (GImage)GetChildAt(22);
			m_n73 = (GImage)GetChildAt(23);
			m_n74 = (GImage)GetChildAt(24);
			// Show is the first transition; this layer exposes no Idle transition.
			m_Show = GetTransitionAt(0);
		}
	}
}
