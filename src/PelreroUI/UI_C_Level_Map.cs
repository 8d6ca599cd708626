/*
 * Binds a level map panel of 23 children and two transitions by index. The children are graphs,
 * text fields, images and three lists: m_List_Items, m_n112 and m_n114. The class holds no logic
 * of its own, so anything shown in it has to be set through these public fields.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Level_Map : GComponent
	{
		public GGraph m_n49;
		public GGraph m_n115;
		public GGraph m_n58;
		public GTextField m_n59;
		public GTextField m_n60;
		public GTextField m_n61;
		public GTextField m_n62;
		public GGraph m_n63;
		public GGraph m_n64;
		public GGraph m_n65;
		public GTextField m_n67;
		public GTextField m_n70;
		public GTextField m_n71;
		public GGraph m_n68;
		public GGraph m_n77;
		public GList m_List_Items;
		public GTextField m_n111;
		public GList m_n112;
		public GList m_n114;
		public GImage m_n117;
		public GImage m_n119;
		public GImage m_n120;
		public GImage m_n121;
		public Transition m_C;
		public Transition m_D;
		public const string URL = "ui://jsuuai76f77vb237";

		public static UI_C_Level_Map CreateInstance()
		{
			return (UI_C_Level_Map)UIPackage.CreateObject("PelreroUI", "C_Level_Map");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Each field is bound by its position among the children, indices 0 to 22 in order.
			// Adding, removing or reordering a child in the package layout shifts every later
			// index and breaks the casts below it.
			m_n49 = (GGraph)this.GetChildAt(0);
			m_n115 = (GGraph)this.GetChildAt(1);
			m_n58 = (GGraph)this.GetChildAt(2);
			m_n59 = (GTextField)this.GetChildAt(3);
			m_n60 = (GTextField)this.GetChildAt(4);
			m_n61 = (GTextField)this.GetChildAt(5);
			m_n62 = (GTextField)this.GetChildAt(6);
			m_n63 = (GGraph)this.GetChildAt(7);
			m_n64 = (GGraph)this.GetChildAt(8);
			m_n65 = (GGraph)this.GetChildAt(9);
			m_n67 = (GTextField)this.GetChildAt(10);
			m_n70 = (GTextField)this.GetChildAt(11);
			m_n71 = (GTextField)this.GetChildAt(12);
			m_n68 = (GGraph)this.GetChildAt(13);
			m_n77 = (GGraph)this.GetChildAt(14);
			m_List_Items = (GList)this.GetChildAt(15);
			m_n111 = (GTextField)this.GetChildAt(16);
			m_n112 = (GList)this.GetChildAt(17);
			m_n114 = (GList)this.GetChildAt(18);
			m_n117 = (GImage)this.GetChildAt(19);
			m_n119 = (GImage)this.GetChildAt(20);
			m_n120 = (GImage)this.GetChildAt(21);
			m_n121 = (GImage)this.GetChildAt(22);
			m_C = this.GetTransitionAt(0);
			m_D = this.GetTransitionAt(1);
		}
	}
}
