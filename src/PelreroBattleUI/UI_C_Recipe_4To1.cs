/*
 * Shows one recipe as a target tower with its ingredient towers. ConstructFromXML binds four line
 * graphics, the target tower component and the ingredient list by index. SetAll fills the target's
 * icon and description, then rebuilds the list with one low-tower item per slot of the recipe and
 * returns those items.
 */
using UnityEngine;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;
using System.Collections.Generic;

namespace PelreroBattleUI
{
    public class UI_C_Recipe_4To1 : FairyGUI.GComponent
    {
        public FairyGUI.GGraph m_IMG_Line_0;
        public FairyGUI.GGraph m_IMG_Line_1;
        public FairyGUI.GGraph m_IMG_Line_2;
        public FairyGUI.GGraph m_IMG_Line_3;
        public UI_C_HighTower m_C_HighTower;
        public FairyGUI.GList m_List_LowTowers;
        public const string URL = "ui://rkteh6xhxv3fb2my";

        public static UI_C_Recipe_4To1 CreateInstance()
        {
            return (UI_C_Recipe_4To1)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Recipe_4To1");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_IMG_Line_0 = (FairyGUI.GGraph)this.GetChildAt(0);
            this.m_IMG_Line_1 = (FairyGUI.GGraph)this.GetChildAt(1);
            this.m_IMG_Line_2 = (FairyGUI.GGraph)this.GetChildAt(2);
            this.m_IMG_Line_3 = (FairyGUI.GGraph)this.GetChildAt(3);
            this.m_C_HighTower = (UI_C_HighTower)this.GetChildAt(4);
            this.m_List_LowTowers = (FairyGUI.GList)this.GetChildAt(5);
        }
        public List<UI_C_LowTower> SetAll(RecipeSetting setting)
        {
            m_C_HighTower.m_Loader_Tower.url = Pelrero.ResourceManager.Inst.GetTextureUrl(setting.TargetSetting.Icon);
            m_C_HighTower.m_Text_Tip.text = setting.GetDescription();
            List<UI_C_LowTower> lowTowers = new List<UI_C_LowTower>();
            // Pooling the previous items first keeps repeated SetAll calls from stacking
            // ingredients from earlier recipes.
            m_List_LowTowers.RemoveChildrenToPool();
            // A recipe with no slots leaves the list empty and returns an empty list.
            for (int i = 0; i < setting.Slots.Count; i++)
            {
                UI_C_LowTower UILowTower = (UI_C_LowTower)m_List_LowTowers.AddItemFromPool("ui://rkteh6xhtmr3126");
                UILowTower.SetLowTower(setting.Slots[i]);
                // Index 0 of each item's type controller is selected here, whereas
                // UI_C_Recipe_Random selects 1 for items made from placed constructs.
                UILowTower.m_Type.SetSelectedIndex(0);
                lowTowers.Add(UILowTower);
            }
            // These are the very items now in the list, in slot order, so callers can change them
            // after the call.
            return lowTowers;
        }
    }
}
