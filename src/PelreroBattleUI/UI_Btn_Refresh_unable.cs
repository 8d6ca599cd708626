/*
 * Binds the disabled-looking refresh button's controller, seven children and five transitions by
 * index after base construction. m_Size is a graph child, not a controller, and it sits at index
 * 0, so every later child index is one higher than the type's order might suggest.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_Btn_Refresh_unable : GButton
	{
		public FairyGUI.Controller m_button;
		public FairyGUI.GGraph m_Size;
		public FairyGUI.GGraph m_Supply_Refresh;
		public FairyGUI.GGraph m_Supply_Refresh_Unable;
		public FairyGUI.GGraph m_n17;
		public FairyGUI.GTextField m_n16;
		public FairyGUI.GTextField m_Text_Cost;
		public FairyGUI.GGraph m_n20;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_OverToDown;
		public FairyGUI.Transition m_DownToOver;
		public FairyGUI.Transition m_DownToUp;
		public const string URL = "ui://rkteh6xhgrqsb223";

		public static UI_Btn_Refresh_unable CreateInstance()
		{
			return (UI_Btn_Refresh_unable)UIPackage.CreateObject("PelreroBattleUI", "Btn_Refresh_unable");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Must come first so the children and transitions exist for the lookups.
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_Size = (FairyGUI.GGraph)GetChildAt(0);
			m_Supply_Refresh = (FairyGUI.GGraph)GetChildAt(1);
			m_Supply_Refresh_Unable = (FairyGUI.GGraph)GetChildAt(2);
			m_n17 = (FairyGUI.GGraph)GetChildAt(3);
			m_n16 = (FairyGUI.GTextField)GetChildAt(4);
			// The cost label is child 5 here, unlike child 4 on the enabled refresh button.
			m_Text_Cost = (FairyGUI.GTextField)GetChildAt(5);
			m_n20 = (FairyGUI.GGraph)GetChildAt(6);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);

		}
	}
}
