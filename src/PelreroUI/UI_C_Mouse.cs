// FairyGUI binding of PelreroUI component C_Mouse (missing from the sources; only the binder names it, no child is read by the code).
using FairyGUI;

namespace PelreroUI
{
	public class UI_C_Mouse : GComponent
	{
		public const string URL = "ui://jsuuai76m0u5b2y0";

		/// <summary>
		/// The cast needs C_Mouse bound to this class in the UI object factory.
		/// </summary>
		public static UI_C_Mouse CreateInstance()
		{
			return (UI_C_Mouse)UIPackage.CreateObject("PelreroUI", "C_Mouse");
		}
	}
}
