/*
 * Binds the children of a FairyGUI component, built from the PelreroUI package, to typed fields in
 * the order the package lays them out. CreateInstance asks UIPackage to build the object, and
 * FairyGUI then calls ConstructFromXML, which fills the fields. The layout is a text field, a
 * graph, and a long run of UI_C_Config_Makers_Gratitude_Item children, with one more text field,
 * m_Text_Name, among them. The class reads no data and registers no events, so any text or layout
 * changes happen elsewhere.
 */
namespace PelreroUI
{
	public class UI_C_Config_Makers_Gratitude_Title_Test : FairyGUI.GComponent
	{
		public FairyGUI.GTextField m_n58;
		public FairyGUI.GGraph m_n59;
		public UI_C_Config_Makers_Gratitude_Item m_n60;
		public UI_C_Config_Makers_Gratitude_Item m_n61;
		public FairyGUI.GTextField m_Text_Name;
		public UI_C_Config_Makers_Gratitude_Item m_n63;
		public UI_C_Config_Makers_Gratitude_Item m_n64;
		public UI_C_Config_Makers_Gratitude_Item m_n65;
		public UI_C_Config_Makers_Gratitude_Item m_n67;
		public UI_C_Config_Makers_Gratitude_Item m_n68;
		public UI_C_Config_Makers_Gratitude_Item m_n69;
		public UI_C_Config_Makers_Gratitude_Item m_n70;
		public UI_C_Config_Makers_Gratitude_Item m_n71;
		public UI_C_Config_Makers_Gratitude_Item m_n72;
		public UI_C_Config_Makers_Gratitude_Item m_n73;
		public UI_C_Config_Makers_Gratitude_Item m_n74;
		public UI_C_Config_Makers_Gratitude_Item m_n75;
		public UI_C_Config_Makers_Gratitude_Item m_n76;
		public UI_C_Config_Makers_Gratitude_Item m_n77;
		public UI_C_Config_Makers_Gratitude_Item m_n78;
		public UI_C_Config_Makers_Gratitude_Item m_n79;
		public UI_C_Config_Makers_Gratitude_Item m_n80;
		public UI_C_Config_Makers_Gratitude_Item m_n81;
		public UI_C_Config_Makers_Gratitude_Item m_n82;
		public UI_C_Config_Makers_Gratitude_Item m_n83;
		public UI_C_Config_Makers_Gratitude_Item m_n84;
		public UI_C_Config_Makers_Gratitude_Item m_n85;
		public UI_C_Config_Makers_Gratitude_Item m_n86;
		public UI_C_Config_Makers_Gratitude_Item m_n87;
		public UI_C_Config_Makers_Gratitude_Item m_n88;
		public UI_C_Config_Makers_Gratitude_Item m_n89;
		public UI_C_Config_Makers_Gratitude_Item m_n90;
		public UI_C_Config_Makers_Gratitude_Item m_n91;
		public UI_C_Config_Makers_Gratitude_Item m_n92;
		public UI_C_Config_Makers_Gratitude_Item m_n93;
		public UI_C_Config_Makers_Gratitude_Item m_n94;
		public UI_C_Config_Makers_Gratitude_Item m_n95;
		public UI_C_Config_Makers_Gratitude_Item m_n96;
		public const string URL = "ui://jsuuai76c1x4b2jt";

		/// <summary>
		/// The cast succeeds only if the package item is set up to produce this class, for example
		/// through an extension registered with UIPackage; otherwise it throws
		/// InvalidCastException.
		/// </summary>
		public static UI_C_Config_Makers_Gratitude_Title_Test CreateInstance()
		{
			return (UI_C_Config_Makers_Gratitude_Title_Test)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_Config_Makers_Gratitude_Title_Test");
		}

		/// <summary>
		/// Fields are filled purely by child position, so reordering, inserting or removing a child
		/// in the package shifts every index after it and breaks the casts below.
		/// </summary>
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// The base call must run first because it creates the children; GetChildAt before it
			// would have nothing to return.
			base.ConstructFromXML(xml);

			m_n58 = (FairyGUI.GTextField)GetChildAt(0);
			m_n59 = (FairyGUI.GGraph)GetChildAt(1);
			m_n60 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(2);
			m_n61 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(3);
			// m_Text_Name sits at index 4 between two item children, so the text and item fields
			// do not form separate blocks.
			m_Text_Name = (FairyGUI.GTextField)GetChildAt(4);
			// The numeric suffixes do not track the child index: m_n63 is child 5 and m_n67 is
			// child 8, so go by the index, not the name.
			m_n63 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(5);
			m_n64 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(6);
			m_n65 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(7);
			m_n67 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(8);
			m_n68 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(9);
			m_n69 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(10);
			m_n70 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(11);
			m_n71 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(12);
			m_n72 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(13);
			m_n73 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(14);
			m_n74 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(15);
			m_n75 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(16);
			m_n76 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(17);
			m_n77 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(18);
			m_n78 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(19);
			m_n79 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(20);
			m_n80 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(21);
			m_n81 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(22);
			m_n82 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(23);
			m_n83 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(24);
			m_n84 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(25);
			m_n85 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(26);
			m_n86 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(27);
			m_n87 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(28);
			m_n88 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(29);
			m_n89 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(30);
			m_n90 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(31);
			m_n91 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(32);
			m_n92 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(33);
			m_n93 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(34);
			m_n94 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(35);
			m_n95 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(36);
			// Index 37 is the last child read, 38 children in all; a package with fewer children
			// makes GetChildAt throw here or earlier.
			m_n96 = (UI_C_Config_Makers_Gratitude_Item)GetChildAt(37);
		}
	}
}
