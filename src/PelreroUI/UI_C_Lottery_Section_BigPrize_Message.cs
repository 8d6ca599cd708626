/*
 * Binds the big-prize message block: name and description texts, two graphs, and hide, show and
 * refresh transitions, each fetched by index in ConstructFromXML. It sets no text and plays
 * nothing itself.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
	public partial class UI_C_Lottery_Section_BigPrize_Message : GComponent
	{
		public GTextField m_Text_Name;
		public GTextField m_Text_Des;
		public GGraph m_n59;
		public GGraph m_n61;
		public Transition m_Hide;
		public Transition m_Show;
		public Transition m_Refresh;

		public const string URL = "ui://jsuuai76ffwwzb2wp";

		public static UI_C_Lottery_Section_BigPrize_Message CreateInstance()
		{
			return (UI_C_Lottery_Section_BigPrize_Message)UIPackage.CreateObject("PelreroUI", "C_Lottery_Section_BigPrize_Message");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Text_Name = (GTextField)GetChildAt(0);
			m_Text_Des = (GTextField)GetChildAt(1);
			m_n59 = (GGraph)GetChildAt(2);
			m_n61 = (GGraph)GetChildAt(3);
			// This component's transitions are ordered hide, show, refresh, while the parent
			// section's first transition is show. Each field follows its own component's order.
			m_Hide = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
			m_Refresh = GetTransitionAt(2);
		}
	}
}
