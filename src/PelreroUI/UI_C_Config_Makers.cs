// FairyGUI binding of PelreroUI component C_Config_Makers (missing from the sources; only the binder names it, no child is read by the code).
using FairyGUI;

namespace PelreroUI
{
	/// <summary>
	/// Only a URL and a factory. No child is bound, so child order does not matter here.
	/// </summary>
	public class UI_C_Config_Makers : GComponent
	{
		public const string URL = "ui://jsuuai76ctomb1as";

		public static UI_C_Config_Makers CreateInstance()
		{
			return (UI_C_Config_Makers)UIPackage.CreateObject("PelreroUI", "C_Config_Makers");
		}
	}
}
