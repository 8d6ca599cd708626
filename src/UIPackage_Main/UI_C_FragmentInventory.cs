/*
 * A fragment inventory list. Clear sends every entry back to the list's pool. AddFragment takes a
 * UI_C_Fragment from that pool and returns it, and the caller fills it with SetFragment.
 */
using Utility;
using Pelrero.FragmentSystem;
using FairyGUI;

namespace UIPackage_Main
{
    // Package name: UIPackage_Main
    // Asset: C_FragmentInventory
    // Note: This class is generated. Don't change it.
    // Export url: ui://y3kotzkft5nf12
    public class UI_C_FragmentInventory : FairyGUI.GComponent
    {
        public const string URL = "ui://y3kotzkft5nf12";
        public FairyGUI.GGraph m_n2;
        public FairyGUI.GTextField m_n1;
        public FairyGUI.GList m_List_Inventory;

        public static UI_C_FragmentInventory CreateInstance()
        {
            return (UI_C_FragmentInventory)FairyGUI.UIPackage.CreateObject("UIPackage_Main", "C_FragmentInventory");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_n2 = ((FairyGUI.GGraph)this.GetChildAt(0));
            this.m_n1 = ((FairyGUI.GTextField)this.GetChildAt(1));
            this.m_List_Inventory = ((FairyGUI.GList)this.GetChildAt(2));
        }

        public void Clear()
        {
            // Pooled entries keep their old content until their next SetFragment call, which
            // resets them.
            this.m_List_Inventory.RemoveChildrenToPool();
        }

        public UI_C_Fragment AddFragment()
        {
            // AddItemFromPool appends the entry to the list. The cast relies on UI_C_Fragment.URL
            // being registered in the binder.
            return (UI_C_Fragment)m_List_Inventory.AddItemFromPool( UI_C_Fragment.URL);
        }
        
    }

 
}
