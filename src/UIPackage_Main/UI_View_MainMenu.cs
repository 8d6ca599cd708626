// FairyGUI binding of UIPackage_Main component View_MainMenu (missing from the sources; only the binder names it, no child is read by the code).
using FairyGUI;

namespace UIPackage_Main
{
	/// <summary>
	/// Unless the binder registers this class for View_MainMenu, the CreateInstance cast throws.
	/// </summary>
	public class UI_View_MainMenu : GComponent
	{
		public const string URL = "ui://y3kotzkfip9e0";

		public static UI_View_MainMenu CreateInstance()
		{
			return (UI_View_MainMenu)UIPackage.CreateObject("UIPackage_Main", "View_MainMenu");
		}
	}
}
