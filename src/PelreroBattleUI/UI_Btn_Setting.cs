/*
 * Binds the settings button's nine graph children and five transitions by index. It derives from
 * GComponent, not GButton, so it has no button controller, and its last two transitions are in
 * DownToUp, DownToOver order, the reverse of the other buttons.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_Btn_Setting : GComponent
	{
		public FairyGUI.GGraph m_n7;
		public FairyGUI.GGraph m_n8;
		public FairyGUI.GGraph m_n10;
		public FairyGUI.GGraph m_n11;
		public FairyGUI.GGraph m_n12;
		public FairyGUI.GGraph m_n13;
		public FairyGUI.GGraph m_n14;
		public FairyGUI.GGraph m_n15;
		public FairyGUI.GGraph m_n16;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_OverToDown;
		public FairyGUI.Transition m_DownToUp;
		public FairyGUI.Transition m_DownToOver;
		public const string URL = "ui://rkteh6xhaver4";

		public static UI_Btn_Setting CreateInstance()
		{
			return (UI_Btn_Setting)UIPackage.CreateObject("PelreroBattleUI", "Btn_Setting");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Needed first, since the nine child lookups below read the list it builds.
			base.ConstructFromXML(xml);

			m_n7 = (FairyGUI.GGraph)GetChildAt(0);
			m_n8 = (FairyGUI.GGraph)GetChildAt(1);
			m_n10 = (FairyGUI.GGraph)GetChildAt(2);
			m_n11 = (FairyGUI.GGraph)GetChildAt(3);
			m_n12 = (FairyGUI.GGraph)GetChildAt(4);
			m_n13 = (FairyGUI.GGraph)GetChildAt(5);
			m_n14 = (FairyGUI.GGraph)GetChildAt(6);
			m_n15 = (FairyGUI.GGraph)GetChildAt(7);
			m_n16 = (FairyGUI.GGraph)GetChildAt(8);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			// Index 3 is DownToUp and index 4 is DownToOver. Swapping them here would play the
			// wrong animation.
			m_DownToUp = GetTransitionAt(3);
			m_DownToOver = GetTransitionAt(4);

		}
	}
}
