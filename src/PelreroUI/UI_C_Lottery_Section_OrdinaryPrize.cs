/*
 * Binds the ordinary-prize section of the lottery screen, including the draw-cost text and the
 * card list, and writes the cost into that text.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
	public partial class UI_C_Lottery_Section_OrdinaryPrize : GComponent
	{
		public GImage m_n38;
		public GTextField m_Text_Cost;
		public GImage m_n32;
		public GImage m_n33;
		public GList m_List_Cards;

		public const string URL = "ui://jsuuai76hf0j169";

		public static UI_C_Lottery_Section_OrdinaryPrize CreateInstance()
		{
			return (UI_C_Lottery_Section_OrdinaryPrize)UIPackage.CreateObject("PelreroUI", "C_Lottery_Section_OrdinaryPrize");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n38 = (GImage)GetChildAt(0);
			m_Text_Cost = (GTextField)GetChildAt(1);
			m_n32 = (GImage)GetChildAt(2);
			m_n33 = (GImage)GetChildAt(3);
			m_List_Cards = (GList)GetChildAt(4);
		}

		/// <summary>
		/// Rounds the cost to a whole number with the {0:0} format and places it in the text's val
		/// variable. For example, 7.6 shows as 8 and 7.2 as 7. The text's template needs a val
		/// placeholder for the value to appear.
		/// </summary>
		public void SetDrawCost(double cost)
        {
			m_Text_Cost.SetVar("val", string.Format("{0:0}",cost).ToString()).FlushVars();
		}



	}
}
