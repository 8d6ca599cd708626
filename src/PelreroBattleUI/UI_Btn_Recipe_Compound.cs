/*
 * Binds the compound button's one controller, three children and five state transitions by index
 * after the base component is built. Behavior beyond that comes from GButton.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
	public class UI_Btn_Recipe_Compound : GButton
	{
		public FairyGUI.Controller m_button;
		public FairyGUI.GGraph m_n14;
		public FairyGUI.GGraph m_n17;
		public FairyGUI.GTextField m_n16;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_OverToDown;
		public FairyGUI.Transition m_DownToOver;
		public FairyGUI.Transition m_DownToUp;
		public const string URL = "ui://rkteh6xhtmr3121";

		public static UI_Btn_Recipe_Compound CreateInstance()
		{
			return (UI_Btn_Recipe_Compound)UIPackage.CreateObject("PelreroBattleUI", "Btn_Recipe_Compound");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Must run before the lookups below, which read the lists this call fills.
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			// Both graph casts and the text field cast rely on children 0 to 2 keeping these types
			// in the package.
			m_n14 = (FairyGUI.GGraph)GetChildAt(0);
			m_n17 = (FairyGUI.GGraph)GetChildAt(1);
			m_n16 = (FairyGUI.GTextField)GetChildAt(2);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);

		}
	}
}
