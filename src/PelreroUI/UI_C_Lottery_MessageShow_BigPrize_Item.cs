/*
 * Holds the big-prize icon slot of the lottery message panel. ConstructFromXML binds a graph at
 * child 0 and a loader at child 1, and UI_C_Lottery_MessageShow sets that loader's url to show the
 * prize icon.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
	public partial class UI_C_Lottery_MessageShow_BigPrize_Item : GComponent
	{
		public GGraph m_n54;
		public GLoader m_Loader_BigPrize;

		public const string URL = "ui://jsuuai76qd6gb232";

		public static UI_C_Lottery_MessageShow_BigPrize_Item CreateInstance()
		{
			return (UI_C_Lottery_MessageShow_BigPrize_Item)UIPackage.CreateObject("PelreroUI", "C_Lottery_MessageShow_BigPrize_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n54 = (GGraph)GetChildAt(0);
			m_Loader_BigPrize = (GLoader)GetChildAt(1);
		}
	}
}
