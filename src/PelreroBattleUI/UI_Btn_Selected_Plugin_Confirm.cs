/*
 * Binds the plugin confirm button's controller, two graphs, its label text field and five state
 * transitions by index after base construction. Callers set the caption through m_Text_BtnName.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_Btn_Selected_Plugin_Confirm : GButton
	{
		public FairyGUI.Controller m_button;
		public FairyGUI.GGraph m_n14;
		public FairyGUI.GTextField m_Text_BtnName;
		public FairyGUI.GGraph m_n18;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_OverToDown;
		public FairyGUI.Transition m_DownToOver;
		public FairyGUI.Transition m_DownToUp;
		public const string URL = "ui://rkteh6xhint0b2lf";

		public static UI_Btn_Selected_Plugin_Confirm CreateInstance()
		{
			return (UI_Btn_Selected_Plugin_Confirm)UIPackage.CreateObject("PelreroBattleUI", "Btn_Selected_Plugin_Confirm");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Base construction fills the lists that these index lookups read, so it has to run
			// first.
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n14 = (FairyGUI.GGraph)GetChildAt(0);
			// The label sits between the two graphs, at child 1.
			m_Text_BtnName = (FairyGUI.GTextField)GetChildAt(1);
			m_n18 = (FairyGUI.GGraph)GetChildAt(2);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);

		}
	}
}
