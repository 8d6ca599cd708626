/*
 * Binds one LifeTime group row of the plugin inventory: UI_C_Level_Plugin.Reload writes the
 * group's LifeTime into m_Text_LifeTime, fills m_List_Fragment with that group's fragments, then
 * resizes the list.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public partial class UI_C_Level_Plugin_Item : GComponent
	{
		public GGraph m_n2;
		public GTextField m_Text_LifeTime;
		public GList m_List_Fragment;
		public const string URL = "ui://jsuuai76fr15b2l1";

		public static UI_C_Level_Plugin_Item CreateInstance()
		{
			return (UI_C_Level_Plugin_Item)UIPackage.CreateObject("PelreroUI", "C_Level_Plugin_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_n2 = (GGraph)GetChildAt(0);
			m_Text_LifeTime = (GTextField)GetChildAt(1);
			m_List_Fragment = (GList)GetChildAt(2);
		}
	}
}
