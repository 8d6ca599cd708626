/*
 * Binds the 33 GImage children of a FairyGUI component to public fields so callers can reach each
 * image directly. CreateInstance builds the component from the PelreroBattleUI package.
 * ConstructFromXML then fills the fields, but only after the base class has created the children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_17_Show_Right_Head : GComponent
	{
		/// <summary>
		/// Field order matches child order, not the numbers in the names. m_n39 is child 1, ahead
		/// of m_n34 at child 2, and m_n70 is child 32.
		/// </summary>
		public GImage m_n33;
		public GImage m_n39;
		public GImage m_n34;
		public GImage m_n35;
		public GImage m_n36;
		public GImage m_n37;
		public GImage m_n38;
		public GImage m_n42;
		public GImage m_n43;
		public GImage m_n44;
		public GImage m_n45;
		public GImage m_n46;
		public GImage m_n47;
		public GImage m_n48;
		public GImage m_n49;
		public GImage m_n50;
		public GImage m_n51;
		public GImage m_n54;
		public GImage m_n55;
		public GImage m_n56;
		public GImage m_n57;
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
		public const string URL = "ui://rkteh6xhcbxqb29f";

		public static UI_C_Boss_17_Show_Right_Head CreateInstance()
		{
			return (UI_C_Boss_17_Show_Right_Head)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_17_Show_Right_Head");
		}

		public override void ConstructFromXML(XML xml)
		{
			// This runs first so the children exist before they are read. Each cast below throws
			// InvalidCastException if the child at that index is not a GImage.
			base.ConstructFromXML(xml);

			m_n33 = (GImage)GetChildAt(0);
			m_n39 = (GImage)GetChildAt(1);
			m_n34 = (GImage)GetChildAt(2);
			m_n35 = (GImage)GetChildAt(3);
			m_n36 = (GImage)GetChildAt(4);
			m_n37 = (GImage)GetChildAt(5);
			m_n38 = (GImage)GetChildAt(6);
			m_n42 = (GImage)GetChildAt(7);
			m_n43 = (GImage)GetChildAt(8);
			m_n44 = (GImage)GetChildAt(9);
			m_n45 = (GImage)GetChildAt(10);
			m_n46 = (GImage)GetChildAt(11);
			m_n47 = (GImage)GetChildAt(12);
			m_n48 = (GImage)GetChildAt(13);
			m_n49 = (GImage)GetChildAt(14);
			m_n50 = (GImage)GetChildAt(15);
			m_n51 = (GImage)GetChildAt(16);
			m_n54 = (GImage)GetChildAt(17);
			m_n55 = (GImage)GetChildAt(18);
			m_n56 = (GImage)GetChildAt(19);
			m_n57 = (GImage)GetChildAt(20);
			m_n59 = (GImage)GetChildAt(21);
			m_n60 = (GImage)GetChildAt(22);
			m_n61 = (GImage)GetChildAt(23);
			m_n62 = (GImage)GetChildAt(24);
			m_n63 = (GImage)GetChildAt(25);
			m_n64 = (GImage)GetChildAt(26);
			m_n65 = (GImage)GetChildAt(27);
			m_n66 = (GImage)GetChildAt(28);
			m_n67 = (GImage)GetChildAt(29);
			m_n68 = (GImage)GetChildAt(30);
			m_n69 = (GImage)GetChildAt(31);
			// Index 32 is the highest one read, so the layout needs at least 33 children.
			m_n70 = (GImage)GetChildAt(32);
		}
	}
}
