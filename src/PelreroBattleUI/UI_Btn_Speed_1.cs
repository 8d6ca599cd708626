/*
 * Binds the first speed button's controller, its graph and image children, and five state
 * transitions by index after the base component is built. No behavior is added beyond GButton.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_Btn_Speed_1 : GButton
	{
		public FairyGUI.Controller m_button;
		public FairyGUI.GGraph m_n37;
		public FairyGUI.GImage m_n36;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_OverToDown;
		public FairyGUI.Transition m_DownToOver;
		public FairyGUI.Transition m_DownToUp;
		public const string URL = "ui://rkteh6xhxxgib1yc";

		public static UI_Btn_Speed_1 CreateInstance()
		{
			return (UI_Btn_Speed_1)UIPackage.CreateObject("PelreroBattleUI", "Btn_Speed_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Has to run first because the lookups depend on the lists it creates.
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			// Here the graph is child 0 and the image is child 1, the reverse of the other two
			// speed buttons.
			m_n37 = (FairyGUI.GGraph)GetChildAt(0);
			m_n36 = (FairyGUI.GImage)GetChildAt(1);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);

		}
	}
}
