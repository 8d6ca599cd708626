/*
 * Thin wrapper around a package component whose only bound child is a list, exposed as
 * m_List_Rank_Cur for callers to fill.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_Btn_Rank_Cur : GComponent
    {
        // 静态初始化
        public   FairyGUI.GList m_List_Rank_Cur;
        public const string URL = "ui://rkteh6xhle4077";
        public static UI_Btn_Rank_Cur CreateInstance()
        {
            return (UI_Btn_Rank_Cur)UIPackage.CreateObject("PelreroBattleUI", "Btn_Rank_Cur");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            
            // Child 0 must be a GList or this cast throws while the component is built.
            m_List_Rank_Cur = (GList)GetChildAt(0);
        }
    }
}
