/*
 * Binds the single rich text field of an error window entry, child index 0, after the base builds
 * the component.
 */
namespace PelreroUI
{
	public class UI_C_ErrorWindow_Item : FairyGUI.GComponent
	{
		public FairyGUI.GRichTextField m_RichText_Content;

		public const string URL = "ui://jsuuai76jcklb2k8";

		public static UI_C_ErrorWindow_Item CreateInstance()
		{
			return (UI_C_ErrorWindow_Item)FairyGUI.UIPackage.CreateObject("PelreroUI", "C_ErrorWindow_Item");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			m_RichText_Content = (FairyGUI.GRichTextField)GetChildAt(0);
		}
	}
}
