/*
 * Button component for an equipment tip. Construction binds an image, two text fields, a nested
 * icon component and five transitions by index. SetItem then fills the icon, name and tip text
 * from an equipment setting. SetItem relies on ConstructFromXML having run, since it dereferences
 * m_C_Icon.
 */
using FairyGUI;
using FairyGUI.Utils;
namespace PelreroBattleUI
{
	public class UI_C_BattleMainUI_EquipTip_Item : GButton
	{
		public GImage m_NextWave_Box;
		public GTextField m_Text_EquipmentTip;
		public UI_C_BattleMainUI_EquipTip_Icon m_C_Icon;
		public GTextField m_Text_EquipmentName;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;

		public const string URL = "ui://rkteh6xhnb4vb28y";

		public static UI_C_BattleMainUI_EquipTip_Item CreateInstance()
		{
			return (UI_C_BattleMainUI_EquipTip_Item)UIPackage.CreateObject("PelreroBattleUI", "C_BattleMainUI_EquipTip_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			m_NextWave_Box = (GImage)GetChildAt(0);
			m_Text_EquipmentTip = (GTextField)GetChildAt(1);
			m_C_Icon = (UI_C_BattleMainUI_EquipTip_Icon)GetChildAt(2);
			m_Text_EquipmentName = (GTextField)GetChildAt(3);
			// Transitions 0 to 4 are bound in package order, so adding one in the editor shifts
			// every later index.
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
		}
		/// <summary>
		/// Turns the setting's icon into a texture URL through ResourceManager for the nested
		/// loader, then takes the localized name and GetLocalTsukkomi text. A null setting throws
		/// at the first line, before any field changes.
		/// </summary>
		public void SetItem(Pelrero.EquipmentSystem.EquipmentSetting setting)
		{
			m_C_Icon.m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(setting.Icon);
			m_Text_EquipmentName.text = setting.GetLocalName();
			m_Text_EquipmentTip.text = setting.GetLocalTsukkomi();
		}
	}
}
