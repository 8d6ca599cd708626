// FairyGUI binding of PelreroUI component C_Plugin_Show_Item_Normal_Model (missing from the sources; same layout as C_HandBook_Plugin_Show_Item_Normal_Model), written from this game's callers.
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	/// <summary>
	/// Inner model of the normal look, itself a button holding the plugin name text.
	/// </summary>
	public class UI_C_Plugin_Show_Item_Normal_Model : GButton
	{
		public Controller m_button;
		public GGraph m_IMG_Touch;
		public GImage m_n17;
		public GTextField m_Text_PlugIn_Name;
		public GImage m_n18;
		public GImage m_n19;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public Transition m_UnLock;
		public Transition m_Lock;
		public const string URL = "ui://jsuuai76wkuk11j";

		public static UI_C_Plugin_Show_Item_Normal_Model CreateInstance()
		{
			return (UI_C_Plugin_Show_Item_Normal_Model)UIPackage.CreateObject("PelreroUI", "C_Plugin_Show_Item_Normal_Model");
		}

		/// <summary>
		/// Controller, children and transitions are fetched by index, so their order must match the
		/// component's layout.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_IMG_Touch = (GGraph)GetChildAt(0);
			m_n17 = (GImage)GetChildAt(1);
			// The plugin name text that UI_C_Plugin_Show_Item.SetFragment writes.
			m_Text_PlugIn_Name = (GTextField)GetChildAt(2);
			m_n18 = (GImage)GetChildAt(3);
			m_n19 = (GImage)GetChildAt(4);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			// Unlock and lock sit at indexes 5 and 6, after the five button-state transitions.
			m_UnLock = GetTransitionAt(5);
			m_Lock = GetTransitionAt(6);
		}
	}
}
