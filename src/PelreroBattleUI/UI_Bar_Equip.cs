/*
 * Wraps a component holding an item list, a next-equipment child and a progress graph, plus one
 * controller. All of them are bound by position when FairyGUI constructs it from the package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_Bar_Equip : GComponent
    {
        public Controller m_Type;
        public GList m_List_Item;
        public UI_C_NextEquip m_C_NextEquip;
        public GGraph m_GetEquipProgress;
        public const string URL = "ui://rkteh6xhaver5";

        public static UI_Bar_Equip CreateInstance()
        {
            return (UI_Bar_Equip)UIPackage.CreateObject("PelreroBattleUI", "Bar_Equip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Type = this.GetControllerAt(0);
            this.m_List_Item = (GList)this.GetChildAt(0);
            // Casting to UI_C_NextEquip works only if child 1 was created as that class; a child
            // of any other type throws InvalidCastException.
            this.m_C_NextEquip = (UI_C_NextEquip)this.GetChildAt(1);
            this.m_GetEquipProgress = (GGraph)this.GetChildAt(2);
        }
    }
}
