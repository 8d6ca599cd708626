// FairyGUI binding of PelreroUI component C_PluginFragment (missing from the sources; only the binder names it, no child is read by the code).
using FairyGUI;

namespace PelreroUI
{
	public class UI_C_PluginFragment : GComponent
	{
		public const string URL = "ui://jsuuai76wkuk11c";

		/// <summary>
		/// The cast needs C_PluginFragment bound to this class in the UI object factory.
		/// </summary>
		public static UI_C_PluginFragment CreateInstance()
		{
			return (UI_C_PluginFragment)UIPackage.CreateObject("PelreroUI", "C_PluginFragment");
		}
	}
}
