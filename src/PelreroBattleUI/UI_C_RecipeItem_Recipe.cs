/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;
using System.Collections.Generic;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public partial class UI_C_RecipeItem_Recipe : GButton
    {
        public Controller m_button;
        public GGraph m_Img_BackGround;
        public UI_Btn_RecipeTarget m_Btn_Target;
        public UI_C_Ingredient m_C_Ingredient;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhago426";

        public static UI_C_RecipeItem_Recipe CreateInstance()
        {
            return (UI_C_RecipeItem_Recipe)UIPackage.CreateObject("PelreroBattleUI", "C_RecipeItem_Recipe");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The controller and children are bound by position: background graph at 0, target
            // button at 1, ingredient panel at 2.
            m_button = GetControllerAt(0);
            m_Img_BackGround = (GGraph)GetChildAt(0);
            m_Btn_Target = (UI_Btn_RecipeTarget)GetChildAt(1);
            m_C_Ingredient = (UI_C_Ingredient)GetChildAt(2);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
        }

        /// <summary>
        /// Sets the target button, then rebuilds the ingredient list with one pooled button per
        /// slot, passing each button the slot count as well.
        /// </summary>
        public void SetRecipeSetting(RecipeSetting setting)
        {
            m_Btn_Target.SetConstructSetting(setting);
            m_C_Ingredient.m_List_Ingredient.RemoveChildrenToPool();
            foreach (RecipeSlotSetting slot in setting.Slots)
            {
                UI_Btn_RecipeIngredient item = (UI_Btn_RecipeIngredient)m_C_Ingredient.m_List_Ingredient.AddItemFromPool("ui://rkteh6xhago42b");
                item.SetRecipeSlotSetting(slot, setting.Slots.Count);
            }
            // Clearing before adding keeps one click handler across repeated calls; a click plays
            // a sound and opens crafting for this recipe.
            onClick.Clear();
            onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTopPanel");
                UICenter.View_Battle_Main.SetCraft(setting);
            });
        }

        public void HighlightIngredients(IEnumerable<ConstructSetting> settings, ConstructSetting newSetting)
        {
            // Each child is expected to be a UI_Btn_RecipeIngredient, as SetRecipeSetting fills
            // the list; the settings and the new setting are forwarded to every one of them.
            foreach (var item in m_C_Ingredient.m_List_Ingredient.GetChildren())
            {
                UI_Btn_RecipeIngredient btn = item as UI_Btn_RecipeIngredient;
                btn.HighlightIngredients(settings, newSetting);
            }
        }
    }
}
