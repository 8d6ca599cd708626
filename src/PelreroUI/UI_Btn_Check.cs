/*
 * Wraps a PelreroUI check button and sets its starting state. After construction maps four graphs,
 * an image and four transitions by index, a caller passes Init the current setting. Init then sets
 * selected and plays the matching transition.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Btn_Check : GButton
	{
		public Controller m_button;
		public GGraph m_n32;
		public GGraph m_n31;
		public GGraph m_n30;
		public GGraph m_n28;
		public GImage m_n29;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public const string URL = "ui://jsuuai76na5n18u";

		public static UI_Btn_Check CreateInstance()
		{
			return (UI_Btn_Check)UIPackage.CreateObject("PelreroUI", "Btn_Check");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n32 = (GGraph)GetChildAt(0);
			m_n31 = (GGraph)GetChildAt(1);
			m_n30 = (GGraph)GetChildAt(2);
			m_n28 = (GGraph)GetChildAt(3);
			m_n29 = (GImage)GetChildAt(4);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
		}

		/// <summary>
		/// Init(true) sets selected and plays m_OverToDown; Init(false) clears it and plays
		/// m_DownToOver. The transition plays even when the flag already matches the button's
		/// state.
		/// </summary>
		public void Init(bool settingSubject)
		{
			if (settingSubject)
			{
				this.selected = true;
				this.m_OverToDown.Play();
				return;
			}
			this.selected = false;
			this.m_DownToOver.Play();
		}
	}
}
