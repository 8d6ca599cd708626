// FairyGUI binding of UIPackage_Main component View_GameUI (missing from the sources; only the binder names it, no child is read by the code).
using FairyGUI;

namespace UIPackage_Main
{
	/// <summary>
	/// Unless the binder registers this class for View_GameUI, the CreateInstance cast throws.
	/// </summary>
	public class UI_View_GameUI : GComponent
	{
		public const string URL = "ui://y3kotzkfqyzh1";

		public static UI_View_GameUI CreateInstance()
		{
			return (UI_View_GameUI)UIPackage.CreateObject("UIPackage_Main", "View_GameUI");
		}
	}
}
