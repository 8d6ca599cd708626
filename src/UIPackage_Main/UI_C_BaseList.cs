/*
 * A popup list with confirm and cancel buttons that parents itself to GRoot and starts hidden, so
 * Show and Hide only toggle visibility. Callers are expected to Reset it, add the UI_BaseItem of
 * each TurretListItem or EquipmentListItem, register a confirm callback, then Show it.
 */
using Pelrero.Gameplay;
using FairyGUI;

namespace UIPackage_Main
{
    // Package name: UIPackage_Main
    // Asset: C_BaseList
    // Note: This class is generated. Don't change it.
    // Export url: ui://y3kotzkfdl4ep
    public class UI_C_BaseList : FairyGUI.GComponent
    {
        public const string URL = "ui://y3kotzkfdl4ep";
        public FairyGUI.GGraph m_Graph_Background;
        public FairyGUI.GList m_List;
        public FairyGUI.GButton m_Btn_Confirm;
        public FairyGUI.GButton m_Btn_Cancel;

        public static UI_C_BaseList CreateInstance()
        {
            return (UI_C_BaseList)FairyGUI.UIPackage.CreateObject("UIPackage_Main", "C_BaseList");
        }

        public override void ConstructFromXML( FairyGUI.Utils.XML xml )
        {
            base.ConstructFromXML( xml );

            this.m_Graph_Background = ( ( FairyGUI.GGraph )this.GetChildAt( 0 ) );
            this.m_List = ( ( FairyGUI.GList )this.GetChildAt( 1 ) );
            this.m_Btn_Confirm = ( ( FairyGUI.GButton )this.GetChildAt( 2 ) );
            this.m_Btn_Cancel = ( ( FairyGUI.GButton )this.GetChildAt( 3 ) );
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Adding to the root happens once, during construction. Hide then keeps the list
            // invisible until Show is called.
            GRoot.inst.AddChild( this );
            this.Hide();
        }

        public void Show()
        {
            this.visible = true;
        }

        public void Hide()
        {
            this.visible = false;
        }

        public void Reset() 
        {
            // SetConfirmCallback adds rather than replaces. Without this Clear, callbacks from
            // earlier uses would pile up, and one confirm click would fire all of them.
            m_Btn_Confirm.onClick.Clear();
            // Items are detached without going back to the list's pool, because they belong to
            // their TurretListItem or EquipmentListItem objects.
            m_List.RemoveChildren();
        }

        public void AddTurretListItem(TurretListItem item)
        {
            // The item's own component is added directly instead of being taken from the list's
            // pool.
            m_List.AddChild(item.UI_BaseItem);
        }

        public void AddEquipmentListItem(EquipmentListItem item)
        { 
            m_List.AddChild(item.UI_BaseItem);
        }

        public void SetConfirmCallback(EventCallback0 callback)
        {
            m_Btn_Confirm.onClick.Add(callback);
        }
  
    }
}
