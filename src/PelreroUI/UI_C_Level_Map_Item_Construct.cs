/*
 * Binds a construct entry by child index: two graphs, a lifetime text, a fragment list and a point
 * text. It has no controller, no transitions and no behaviour of its own.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Level_Map_Item_Construct : GComponent
	{
		public GGraph m_n6;
		public GGraph m_n2;
		public GTextField m_Text_LifeTime;
		public GList m_List_Fragment;
		public GTextField m_Text_Point;
		public const string URL = "ui://jsuuai76f77vb23c";

		public static UI_C_Level_Map_Item_Construct CreateInstance()
		{
			return (UI_C_Level_Map_Item_Construct)UIPackage.CreateObject("PelreroUI", "C_Level_Map_Item_Construct");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Binding is positional, so the child order in the layout must match indices 0 to 4.
			m_n6 = (GGraph)this.GetChildAt(0);
			m_n2 = (GGraph)this.GetChildAt(1);
			m_Text_LifeTime = (GTextField)this.GetChildAt(2);
			m_List_Fragment = (GList)this.GetChildAt(3);
			m_Text_Point = (GTextField)this.GetChildAt(4);
		}
	}
}
