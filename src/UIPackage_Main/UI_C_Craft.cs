/*
 * A crafting panel with a target item, a material slot list, an ingredient list, a description
 * text and a recipe sub-panel. The panel and the recipe sub-panel both start hidden. The
 * select-recipe button toggles the sub-panel, and the close button asks
 * UICenter.View_Battle_Main.HideCraft to close the panel. Recipe entries come from the recipe
 * list's pool of UI_C_BaseItem and go back to it through ClearRecipeItemUI. Ingredients are
 * supplied by the caller, and ClearIngredientUI detaches them without pooling.
 */
using FairyGUI;
using Pelrero.Gameplay;

namespace UIPackage_Main
{
    // Package name: UIPackage_Main
    // Asset: C_Craft
    // Note: This class is generated. Don't change it.
    // Export url: ui://y3kotzkfu597j
    public class UI_C_Craft : FairyGUI.GComponent
    {
        public const string URL = "ui://y3kotzkfu597j";

        public FairyGUI.GGraph m_n6;
        public FairyGUI.GGraph m_n7;
        public FairyGUI.GGraph m_n8;
        public FairyGUI.GList m_List_MaterialSlot;
        public FairyGUI.GList m_List_Material;
        public FairyGUI.GTextField m_n3;
        public FairyGUI.GTextField m_n4;
        public FairyGUI.GTextField m_n5;
        public UI_C_BaseItem m_C_Target;
        public FairyGUI.GButton m_Btn_SelectRecipe;
        public UI_C_Recipe m_C_Recipe;
        public FairyGUI.GButton m_Btn_Close;
        public FairyGUI.GTextField m_Text_Desc;

        public static UI_C_Craft CreateInstance()
        {
            return (UI_C_Craft)FairyGUI.UIPackage.CreateObject("UIPackage_Main", "C_Craft");
        }

        public override void ConstructFromXML( FairyGUI.Utils.XML xml )
        {
            base.ConstructFromXML( xml );

            // Thirteen children are bound by index 0 to 12, so the export's order must match this
            // sequence exactly.
            this.m_n6 = ( ( FairyGUI.GGraph )this.GetChildAt( 0 ) );
            this.m_n7 = ( ( FairyGUI.GGraph )this.GetChildAt( 1 ) );
            this.m_n8 = ( ( FairyGUI.GGraph )this.GetChildAt( 2 ) );
            this.m_List_MaterialSlot = ( ( FairyGUI.GList )this.GetChildAt( 3 ) );
            this.m_List_Material = ( ( FairyGUI.GList )this.GetChildAt( 4 ) );
            this.m_n3 = ( ( FairyGUI.GTextField )this.GetChildAt( 5 ) );
            this.m_n4 = ( ( FairyGUI.GTextField )this.GetChildAt( 6 ) );
            this.m_n5 = ( ( FairyGUI.GTextField )this.GetChildAt( 7 ) );
            this.m_C_Target = ( ( UI_C_BaseItem )this.GetChildAt( 8 ) );
            this.m_Btn_SelectRecipe = ( ( FairyGUI.GButton )this.GetChildAt( 9 ) );
            this.m_C_Recipe = ( ( UI_C_Recipe )this.GetChildAt( 10 ) );
            this.m_Btn_Close = ( ( FairyGUI.GButton )this.GetChildAt( 11 ) );
            this.m_Text_Desc = ( ( FairyGUI.GTextField )this.GetChildAt( 12 ) );
        }


        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.visible = false; 
            m_C_Recipe.visible = false;
            m_C_Target.SetTitle( string.Empty );
            // Clearing first leaves exactly one toggle handler on the button, however often this
            // runs.
            m_Btn_SelectRecipe.onClick.Clear();
            m_Btn_SelectRecipe.onClick.Add( () =>
            {
                // Each click flips the sub-panel: hidden becomes shown, and a second click hides
                // it again.
                m_C_Recipe.visible = !m_C_Recipe.visible;
            } );
            m_Btn_Close.onClick.Clear();
            m_Btn_Close.onClick.Add( () =>
            {
                // Closing is routed through the battle view's HideCraft instead of only setting
                // visible here.
                UICenter.View_Battle_Main.HideCraft();
            } );
        }

        public void SetDescription( string description )
        {
            m_Text_Desc.text = description;
        }

        public void AddIngredientUI( UI_C_BaseItem item )
        {
            // The caller creates the ingredient item and keeps ownership, since ClearIngredientUI
            // only detaches it.
            m_List_Material.AddChild( item );
        }

        public void ClearIngredientUI()
        {
            m_List_Material.RemoveChildren();
        }
        public void AddRecipeItem( string title, EventCallback0 callback )
        {
            var list = this.m_C_Recipe.m_List;
            // Entries are reused from the list's pool. The cast relies on UI_C_BaseItem being
            // registered for this URL in the binder.
            var btn = (UI_C_BaseItem)list.AddItemFromPool( UI_C_BaseItem.URL );
            btn.SetTitle( title );
            // A pooled entry can still carry the previous recipe's click handler, so it is cleared
            // before the new callback goes on.
            btn.onClick.Clear();
            btn.onClick.Add( callback );
            list.AddChild( btn );
        }

        public void ClearRecipeItemUI()
        {
            // Returns every recipe entry to the pool, so that later AddRecipeItem calls reuse
            // them.
            m_C_Recipe.m_List.RemoveChildrenToPool();
        }

        public void ClearSlotUI()
        {
            // Returns the material slot list's children to that list's pool.
            m_List_MaterialSlot.RemoveChildrenToPool();
        }

    }
}
