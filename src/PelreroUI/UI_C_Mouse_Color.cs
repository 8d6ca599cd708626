// FairyGUI binding of PelreroUI component C_Mouse_Color (missing from the sources; only the binder names it, no child is read by the code).
using FairyGUI;

namespace PelreroUI
{
	public class UI_C_Mouse_Color : GComponent
	{
		public const string URL = "ui://jsuuai76m0u5b2y1";

		/// <summary>
		/// The cast needs C_Mouse_Color bound to this class in the UI object factory.
		/// </summary>
		public static UI_C_Mouse_Color CreateInstance()
		{
			return (UI_C_Mouse_Color)UIPackage.CreateObject("PelreroUI", "C_Mouse_Color");
		}
	}
}
