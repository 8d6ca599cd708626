/*
 * Binds a two-text item, a character text and a tip text, to fields after FairyGUI constructs it
 * from the package. It holds no other logic.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_BuildingMessage_Construct_Item : GComponent
    {
        public GTextField m_Text_Character;
        public GTextField m_Text_Tip;
        public const string URL = "ui://jsuuai76t56cb2lf";

        public static UI_C_BuildingMessage_Construct_Item CreateInstance()
        {
            return (UI_C_BuildingMessage_Construct_Item)UIPackage.CreateObject("PelreroUI", "C_BuildingMessage_Construct_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child order 0 then 1 must match the package layout.
            this.m_Text_Character = (GTextField)this.GetChildAt(0);
            this.m_Text_Tip = (GTextField)this.GetChildAt(1);
        }
    }
}
