/*
 * Inner gun layer. It binds its single image at index 0 and has no transitions, unlike the
 * UI_C_Elite_10_Show_Gun_00 that holds it.
 */
namespace PelreroBattleUI
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class UI_C_Elite_10_Show_Gun_01 : GComponent
	{
		public GImage m_n64;
		public const string URL = "ui://rkteh6xhmcyqb2g7";

		public static UI_C_Elite_10_Show_Gun_01 CreateInstance()
		{
			return (UI_C_Elite_10_Show_Gun_01)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_10_Show_Gun_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n64 = (GImage)GetChildAt(0);
		}
	}
}
