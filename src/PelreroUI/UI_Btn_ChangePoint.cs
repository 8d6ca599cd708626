/*
 * Wraps a simple PelreroUI button with one image and five state transitions. ConstructFromXML
 * assigns them by index after the base build, and the class has no other logic.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Btn_ChangePoint : GButton
	{
		public Controller m_button;
		public GImage m_n35;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public const string URL = "ui://jsuuai76f77vb23f";

		public static UI_Btn_ChangePoint CreateInstance()
		{
			return (UI_Btn_ChangePoint)UIPackage.CreateObject("PelreroUI", "Btn_ChangePoint");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n35 = (GImage)GetChildAt(0);
			// Transition indexes 0 to 4 must match the component's transition order; a component
			// with fewer than five transitions makes these calls throw.
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
