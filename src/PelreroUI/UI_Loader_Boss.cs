/*
 * Boss picture loader that acts as a button. Its loader, its touch area and six transitions are
 * bound by position: hide, show, unlock, lock, and the up/over pair.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Loader_Boss : GButton
	{
		public Controller m_button;
		public GLoader m_Loader_Boss;
		public GGraph m_Img_Touch;
		public Transition m_Hide;
		public Transition m_Show;
		public Transition m_UnLock;
		public Transition m_Lock;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public const string URL = "ui://jsuuai76k6p15r";

		public static UI_Loader_Boss CreateInstance()
		{
			return (UI_Loader_Boss)UIPackage.CreateObject("PelreroUI", "Loader_Boss");
		}

		public  override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// GButton drives its up, over and down looks through the controller named "button".
			m_button = GetControllerAt(0);
			// Here the loader is child 0 and the touch graph is child 1, the reverse of the order
			// in the enemy loader.
			m_Loader_Boss = (GLoader)GetChildAt(0);
			m_Img_Touch = (GGraph)GetChildAt(1);
			m_Hide = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
			m_UnLock = GetTransitionAt(2);
			m_Lock = GetTransitionAt(3);
			m_UpToOver = GetTransitionAt(4);
			m_OverToUp = GetTransitionAt(5);
		}
	}
}
