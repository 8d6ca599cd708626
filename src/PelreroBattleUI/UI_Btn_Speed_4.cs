/*
 * Gives typed access to the Btn_Speed_4 button from the PelreroBattleUI package. CreateInstance
 * asks the package to build it. ConstructFromXML then binds its controller, two children and five
 * transitions by index.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Btn_Speed_4 : GButton
	{
		public Controller m_button;
		public GImage m_n36;
		public GGraph m_n37;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public const string URL = "ui://rkteh6xhxxgib1ye";

		public static UI_Btn_Speed_4 CreateInstance()
		{
			return (UI_Btn_Speed_4)UIPackage.CreateObject("PelreroBattleUI", "Btn_Speed_4");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Must run first, because the index lookups below read the children, controllers and
			// transitions that it builds.
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n36 = (GImage)GetChildAt(0);
			m_n37 = (GGraph)GetChildAt(1);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
	}
}
