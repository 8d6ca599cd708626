/*
 * Holds one loader child that shows an icon; the equipment tip item sets its url.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_C_BattleMainUI_EquipTip_Icon : GComponent
	{
		public GLoader m_Loader_Icon;

		public const string URL = "ui://rkteh6xhnb4vb28o";

		public static UI_C_BattleMainUI_EquipTip_Icon CreateInstance()
		{
			return (UI_C_BattleMainUI_EquipTip_Icon)UIPackage.CreateObject("PelreroBattleUI", "C_BattleMainUI_EquipTip_Icon");
		}

		/// <summary>
		/// The loader must be the first child, or the cast throws.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_Loader_Icon = (GLoader)GetChildAt(0);
		}
	}
}
