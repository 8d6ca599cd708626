// FairyGUI binding of PelreroUI component C_Plugin_Show_Item_Normal (missing from the sources; same layout as C_HandBook_Plugin_Show_Item_Normal), written from this game's callers.
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	/// <summary>
	/// The normal look of a supply-list plugin item, a button with the usual up/over/down
	/// transitions plus lock and unlock.
	/// </summary>
	public class UI_C_Plugin_Show_Item_Normal : GButton
	{
		public Controller m_button;
		public Controller m_State;
		public GGraph m_n22;
		public GGraph m_IMG_Touch;
		public UI_C_Plugin_Show_Item_Normal_Model m_C_Normal;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public Transition m_UnLock;
		public Transition m_Lock;
		public const string URL = "ui://jsuuai76wkuk11h";

		public static UI_C_Plugin_Show_Item_Normal CreateInstance()
		{
			return (UI_C_Plugin_Show_Item_Normal)UIPackage.CreateObject("PelreroUI", "C_Plugin_Show_Item_Normal");
		}

		/// <summary>
		/// Controllers, children and transitions are fetched by index, so their order must match
		/// the component's layout.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Index 0 is the button state controller, index 1 the item's own state controller.
			m_button = GetControllerAt(0);
			m_State = GetControllerAt(1);
			m_n22 = (GGraph)GetChildAt(0);
			m_IMG_Touch = (GGraph)GetChildAt(1);
			// Holds the name text that UI_C_Plugin_Show_Item.SetFragment writes.
			m_C_Normal = (UI_C_Plugin_Show_Item_Normal_Model)GetChildAt(2);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			// Lock and unlock follow the button transitions at indexes 5 and 6.
			m_UnLock = GetTransitionAt(5);
			m_Lock = GetTransitionAt(6);
		}
	}
}
