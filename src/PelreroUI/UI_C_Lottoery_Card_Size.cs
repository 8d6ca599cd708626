/*
 * Binds a lottery card-size component: an image, an item list, and close and open transitions, all
 * fetched by index in ConstructFromXML. Nothing here fills the list or plays the transitions.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
	public partial class UI_C_Lottoery_Card_Size : GComponent
	{
		public GImage m_n46;
		public GList m_List_Items;
		public Transition m_Close;
		public Transition m_Open;

		public const string URL = "ui://jsuuai76c1x4b2k7";

		public static UI_C_Lottoery_Card_Size CreateInstance()
		{
			return (UI_C_Lottoery_Card_Size)UIPackage.CreateObject("PelreroUI", "C_Lottoery_Card_Size");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n46 = (GImage)GetChildAt(0);
			m_List_Items = (GList)GetChildAt(1);
			// Close is transition 0 and Open is transition 1 in the package order.
			m_Close = GetTransitionAt(0);
			m_Open = GetTransitionAt(1);
		}
	}
}
