/*
 * Fills the battle recipe list from the current battle's recipe settings. Reload returns every
 * item to the pool and adds one item per recipe: a graphic recipe item, or a text item when
 * IsTextFormula is set. It then pads with empty-slot items up to the preparation's maximum recipe
 * count. HighlightIngredientsByConstructs forwards to the graphic recipe items and skips text and
 * empty ones.
 */
using Pelrero.Gameplay;
using Pelrero.ConstructSystem;
using System.Collections.Generic;

namespace PelreroBattleUI
{
    public class UI_C_RecipePanel : FairyGUI.GComponent
    {
        public FairyGUI.GList m_List_Formulas;
        public const string URL = "ui://rkteh6xhago425";

        public static UI_C_RecipePanel CreateInstance()
        {
            return (UI_C_RecipePanel)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_RecipePanel");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_List_Formulas = (FairyGUI.GList)GetChildAt(0);
        }

        /// <summary>
        /// Resolved through Main on every access, so Reload reads whichever battle is current when
        /// it runs.
        /// </summary>
        Battle Battle { get => Main.Battle; }

        public void Reload()
        {
            // Pooling the old items first lets repeated Reload calls replace the list contents
            // instead of growing it.
            m_List_Formulas.RemoveChildrenToPool();
            List<RecipeSetting> settings = Battle.Data.recipeSettings;
            foreach (RecipeSetting setting in settings)
            {
                if (!setting.IsTextFormula)
                {
                    ((UI_C_RecipeItem_Recipe)m_List_Formulas.AddItemFromPool("ui://rkteh6xhago426")).SetRecipeSetting(setting);
                }
                else
                {
                    UI_C_RecipeItem_Recipe_Text UIItem = (UI_C_RecipeItem_Recipe_Text)m_List_Formulas.AddItemFromPool(UI_C_RecipeItem_Recipe_Text.URL);
                    UIItem.SetRecipeSetting(setting);
                }

            }
            // Example: 3 recipes with MaxRecipeNumber 5 adds 2 empty items; with 5 or more recipes
            // no padding is added.
            if (settings.Count < Main.Game.BattlePrepare.MaxRecipeNumber)
            {
                int count = Main.Game.BattlePrepare.MaxRecipeNumber - settings.Count;
                for (int i = 0; i < count; i++)
                {
                    m_List_Formulas.AddItemFromPool(UI_C_RecipeItem_Recipe_Null.URL);
                }

            }
        }

        public void HighlightIngredientsByConstructs(IEnumerable<ConstructSetting> settings, ConstructSetting newSetting)
        {
            // The as-cast yields null for text and empty items, and the null-conditional call
            // skips them.
            foreach (FairyGUI.GObject item in m_List_Formulas.GetChildren())
            {
                (item as UI_C_RecipeItem_Recipe)?.HighlightIngredients(settings, newSetting);
            }
        }
    }
}
