/*
 * Displays one recipe either as localized text or as a row of material slots, switching layouts
 * with controller m_State (1 for text, 0 for slots). SetRecipe chooses between them by the
 * setting's IsTextFormula flag; UI_C_BuildingMessage adds this component to its recipe list and
 * calls SetRecipe on it.
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    using Utility.GameSystem.LocalizationSystem;
    using Pelrero;
    using Pelrero.Gameplay;
    
    [Serializable]
    public class UI_C_BuildingMessage_Recipe : GComponent
    {
        public Controller m_State;
        public GGraph m_Img_Line2;
        public GTextField m_Text_Name;
        public GList m_List_Turrets;
        public GGraph m_n42;
        public Transition m_Have3;
        public Transition m_Have5;
        public Transition m_Text;
        public const string URL = "ui://rkteh6xhkzceb2mo";
        
        public static UI_C_BuildingMessage_Recipe CreateInstance()
        {
            return (UI_C_BuildingMessage_Recipe)UIPackage.CreateObject("PelreroBattleUI", "C_BuildingMessage_Recipe");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_State = this.GetControllerAt(0);
            this.m_Img_Line2 = ((GGraph)(this.GetChildAt(0)));
            this.m_Text_Name = ((GTextField)(this.GetChildAt(1)));
            this.m_List_Turrets = ((GList)(this.GetChildAt(2)));
            this.m_n42 = ((GGraph)(this.GetChildAt(3)));
            this.m_Have3 = this.GetTransitionAt(0);
            this.m_Have5 = this.GetTransitionAt(1);
            this.m_Text = this.GetTransitionAt(2);
        }
        
        public void SetRecipe(RecipeSetting setting)
        {
            if (setting.IsTextFormula)
            {
                SetTextFormula();
                // The text is set first, so its height is current when the transition item
                // labelled SetHeight receives 330 and that height plus 10.
                this.m_Text.SetValue("SetHeight", 330, this.m_Text_Name.height + 10);
                this.m_State.SetSelectedIndex(1);
            }
            else
            {
                this.m_State.SetSelectedIndex(0);
                SetMaterials();
            }
            
            void SetTextFormula()
            {
                this.m_Text_Name.text = setting.GetLocalRecipe();
            }

            void SetMaterials()
            {
                this.m_List_Turrets.RemoveChildrenToPool();
                // Adds one pooled item per slot; the icon width divides 180 among the slots and is
                // capped at 60. Example: 2 or 3 slots give 60, and 4 slots give 45.
                foreach (RecipeSlotSetting slot in setting.Slots)
                {
                    var item = this.m_List_Turrets.AddItemFromPool("ui://rkteh6xhkzceb2mp") as UI_C_BuildingMessage_Recipe_Item;
                    item.SetSlot(slot);
                    item.m_Loader_Icon.width = Mathf.Min(180f / setting.Slots.Count, 60f);
                }
                // Two slots get a wide gap of 62; any other count uses 1.
                if ((setting.Slots.Count == 2))
                {
                    this.m_List_Turrets.columnGap = 62;
                }
                else
                {
                    this.m_List_Turrets.columnGap = 1;
                }
                // The width spans the slot-plus-gap steps between the first and last slot.
                // Examples: 3 slots give (60 + 1) * 2 = 122, 2 slots give (60 + 62) * 1 = 122, and
                // 4 slots give (45 + 1) * 3 = 138.
                this.m_n42.width = ((Mathf.Min(180 / setting.Slots.Count, 60) + this.m_List_Turrets.columnGap) 
                            * (setting.Slots.Count - 1));
            }
        }
    }
}
