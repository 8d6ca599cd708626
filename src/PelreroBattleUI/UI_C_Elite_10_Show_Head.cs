/*
 * Binds the single image at index 0 for the head slot of UI_C_Elite_10_Show. Unlike the body and
 * hand parts, it has no transition.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_10_Show_Head : GComponent
	{
		public GImage m_n65;
		public const string URL = "ui://rkteh6xhmcyqb2g9";

		public static UI_C_Elite_10_Show_Head CreateInstance()
		{
			return (UI_C_Elite_10_Show_Head)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_10_Show_Head");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n65 = (GImage)GetChildAt(0);
		}
	}
}
