/*
 * An equipment inventory panel with a background and a list, both bound by child index. It adds
 * itself to GRoot during construction, and Reset empties its list.
 */
using Pelrero.EquipmentSystem;
using FairyGUI;

namespace UIPackage_Main
{
    // Package name: UIPackage_Main
    // Asset: C_EquipmentInventory
    // Note: This class is generated. Don't change it.
    // Export url: ui://y3kotzkfr0dbf
    public class UI_C_EquipmentInventory : FairyGUI.GComponent
    {
        public const string URL = "ui://y3kotzkfr0dbf";
        public FairyGUI.GGraph m_Graph_Background;
        public FairyGUI.GList m_List_EquipmentInventory;

        public static UI_C_EquipmentInventory CreateInstance()
        {
            return (UI_C_EquipmentInventory)FairyGUI.UIPackage.CreateObject("UIPackage_Main", "C_EquipmentInventory");
        }

        public override void ConstructFromXML( FairyGUI.Utils.XML xml )
        {
            base.ConstructFromXML( xml );

            this.m_Graph_Background = ( ( FairyGUI.GGraph )this.GetChildAt( 0 ) );
            this.m_List_EquipmentInventory = ( ( FairyGUI.GList )this.GetChildAt( 1 ) );
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            GRoot inst = GRoot.inst;
            // Parenting to the root happens once, during construction.
            inst.AddChild( this );
        }

        public void Reset()
        {
            // Detaches the equipment entries without returning them to the list's pool or
            // disposing them.
            m_List_EquipmentInventory.RemoveChildren();
        }
    }
}
