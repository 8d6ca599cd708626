/*
 * Exposes the Btn_TurretMessage button from the PelreroBattleUI package. It binds the controller,
 * a graph child, an image child and five pointer-state transitions by index once the base class
 * has built them.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Btn_TurretMessage : GButton
	{
		public Controller m_button;
		public GGraph m_n66;
		public GImage m_n65;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public const string URL = "ui://rkteh6xhago41z";

		public static UI_Btn_TurretMessage CreateInstance()
		{
			return (UI_Btn_TurretMessage)UIPackage.CreateObject("PelreroBattleUI", "Btn_TurretMessage");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			// Child 0 must be a graph and child 1 an image. Swapping them in the package makes
			// both casts fail.
			m_n66 = (GGraph)GetChildAt(0);
			m_n65 = (GImage)GetChildAt(1);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
