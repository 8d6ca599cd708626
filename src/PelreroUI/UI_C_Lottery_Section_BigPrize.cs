/*
 * Binds the big-prize section of the lottery screen by position in the package layout. That covers
 * a controller, an image, the message and tip subcomponents, a lottery card, and the show, hide,
 * item-idle and refresh transitions. Nothing in this class changes the controller or plays a
 * transition.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
	public partial class UI_C_Lottery_Section_BigPrize : GComponent
	{
		public Controller m_BigPrize;
		public GImage m_n52;
		public UI_C_Lottery_Section_BigPrize_Message m_C_Message;
		public UI_C_Lottery_Section_BigPrize_Tip m_C_Tip;
		public GImage m_n46;
		public UI_C_Lottery_Card m_C_BigPrize;
		public Transition m_Show;
		public Transition m_Hide;
		public Transition m_Idle_Item;
		public Transition m_Refresh;

		public const string URL = "ui://jsuuai76hf0j168";

		public static UI_C_Lottery_Section_BigPrize CreateInstance()
		{
			return (UI_C_Lottery_Section_BigPrize)UIPackage.CreateObject("PelreroUI", "C_Lottery_Section_BigPrize");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 to 4 must keep this order, because the casts to the message, tip and card
			// classes fail if another element sits at that index.
			m_BigPrize = GetControllerAt(0);
			m_n52 = (GImage)GetChildAt(0);
			m_C_Message = (UI_C_Lottery_Section_BigPrize_Message)GetChildAt(1);
			m_C_Tip = (UI_C_Lottery_Section_BigPrize_Tip)GetChildAt(2);
			m_n46 = (GImage)GetChildAt(3);
			m_C_BigPrize = (UI_C_Lottery_Card)GetChildAt(4);
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
			m_Idle_Item = GetTransitionAt(2);
			m_Refresh = GetTransitionAt(3);
		}
	}
}
