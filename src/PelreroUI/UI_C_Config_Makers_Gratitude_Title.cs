// FairyGUI binding of PelreroUI component C_Config_Makers_Gratitude_Title (missing from the sources; only the binder names it, no child is read by the code).
using FairyGUI;

namespace PelreroUI
{
	/// <summary>
	/// Factory only. No child is read, so its layout can change freely.
	/// </summary>
	public class UI_C_Config_Makers_Gratitude_Title : GComponent
	{
		public const string URL = "ui://jsuuai76c1x4b2jv";

		public static UI_C_Config_Makers_Gratitude_Title CreateInstance()
		{
			return (UI_C_Config_Makers_Gratitude_Title)UIPackage.CreateObject("PelreroUI", "C_Config_Makers_Gratitude_Title");
		}
	}
}
