/*
 * Binds the big-prize tip block: a name text, a graph, and hide and show transitions, looked up by
 * child and transition index in ConstructFromXML. It has no logic beyond this binding.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
	public partial class UI_C_Lottery_Section_BigPrize_Tip : GComponent
	{
		public GTextField m_Text_Name;
		public GGraph m_n66;
		public Transition m_Hide;
		public Transition m_Show;

		public const string URL = "ui://jsuuai76ffwwzb2wq";

		public static UI_C_Lottery_Section_BigPrize_Tip CreateInstance()
		{
			return (UI_C_Lottery_Section_BigPrize_Tip)UIPackage.CreateObject("PelreroUI", "C_Lottery_Section_BigPrize_Tip");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Text_Name = (GTextField)GetChildAt(0);
			m_n66 = (GGraph)GetChildAt(1);
			m_Hide = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
		}
	}
}
