// FairyGUI binding of PelreroUI component C_Config_Makers_Gratitude_Item (missing from the sources; a child of C_Config_Makers_Gratitude_Title_Test, none of its own children is read by the code).
using FairyGUI;

namespace PelreroUI
{
	/// <summary>
	/// Factory only. No child is read, so its layout can change without touching this class.
	/// </summary>
	public class UI_C_Config_Makers_Gratitude_Item : GComponent
	{
		public const string URL = "ui://jsuuai76c1x4b2jw";

		public static UI_C_Config_Makers_Gratitude_Item CreateInstance()
		{
			return (UI_C_Config_Makers_Gratitude_Item)UIPackage.CreateObject("PelreroUI", "C_Config_Makers_Gratitude_Item");
		}
	}
}
