/*
 * Shows a recipe whose ingredients are chosen freely, with a tip showing either a level total or a
 * money cost. Init stores the parent recipe UI that ingredient clicks call back into.
 * SetRecipeSetting stores the setting and shows the empty state. SetIngredientConstructs then
 * rebuilds the ingredient list from the chosen constructs, recomputes the cost or level, and
 * refreshes the prime-based tip. Clicking an ingredient asks the parent to remove it and recheck
 * the compound button.
 */
using UnityEngine;
using Utility.Mathematics;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;
using System;
using System.Collections.Generic;

namespace PelreroBattleUI
{
    public class UI_C_Recipe_Random : FairyGUI.GComponent
    {
        public FairyGUI.Controller m_State;
        public FairyGUI.GGraph m_IMG_Line_0;
        public FairyGUI.GGraph m_IMG_Line_1;
        public FairyGUI.GGraph m_IMG_Line_2;
        public FairyGUI.GGraph m_IMG_Line_3;
        public UI_C_HighTower m_C_HighTower;
        public FairyGUI.GList m_List_LowTowers;
        public FairyGUI.GTextField m_Text_Level_Tip;
        public FairyGUI.GTextField m_Text_Recipe_Tip;
        public const string URL = "ui://rkteh6xhtmr312e";
        public UI_C_Recipe RecipeUI { get; private set; }

        /// <summary>
        /// Set by SetRecipeSetting and read by SetIngredientConstructs and SetCost, so
        /// SetRecipeSetting has to run before either of them.
        /// </summary>
        private RecipeSetting m_Setting;

        public static UI_C_Recipe_Random CreateInstance()
        {
            return (UI_C_Recipe_Random)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Recipe_Random");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_State = this.GetControllerAt(0);
            this.m_IMG_Line_0 = (FairyGUI.GGraph)this.GetChildAt(0);
            this.m_IMG_Line_1 = (FairyGUI.GGraph)this.GetChildAt(1);
            this.m_IMG_Line_2 = (FairyGUI.GGraph)this.GetChildAt(2);
            this.m_IMG_Line_3 = (FairyGUI.GGraph)this.GetChildAt(3);
            this.m_C_HighTower = (UI_C_HighTower)this.GetChildAt(4);
            this.m_List_LowTowers = (FairyGUI.GList)this.GetChildAt(5);
            this.m_Text_Level_Tip = (FairyGUI.GTextField)this.GetChildAt(6);
            this.m_Text_Recipe_Tip = (FairyGUI.GTextField)this.GetChildAt(7);
        }

        public void Init(UI_C_Recipe parent)
        {
            RecipeUI = parent;
        }

        public void SetRecipeSetting(RecipeSetting setting)
        {
            m_Setting = setting;
            // State 1 shows a money cost and state 0 a level total; with nothing chosen yet, the
            // cost is the full MoneyCost and the level is 0.
            if (setting.MoneyCost > 0)
            {
                m_State.SetSelectedIndex(1);
                SetCost(0);
            }
            else
            {
                m_State.SetSelectedIndex(0);
                SetLevel(0);
            }
            SetIcon(setting.TargetSetting.Icon);
            SetTargetName(setting.GetDescription());
            // The recipe tip that SetLengthAndPrime fills is visible only for recipes carrying the
            // PrimeTurretNumber limit.
            m_Text_Recipe_Tip.visible = setting.ContainsLimitType(RecipeLimitTypes.PrimeTurretNumber);
        }

        public void SetIngredientConstructs(List<Construct> constructs)
        {
            m_List_LowTowers.RemoveChildrenToPool();

            int levelSum = 0;
            for (int i = 0; i < constructs.Count; i++)
            {
                Construct construct = constructs[i];
                ConstructSetting setting = construct.Setting;

                UI_C_LowTower UILowTower = (UI_C_LowTower)m_List_LowTowers.AddItemFromPool("ui://rkteh6xhtmr3126");
                UILowTower.SetLowTower(setting);
                UILowTower.m_Type.SetSelectedIndex(1);
                // Pooled items keep handlers from earlier rebuilds, so they are cleared before the
                // new one is added.
                UILowTower.onClick.Clear();
                // The lambda captures this iteration's construct, so each item removes its own
                // construct and then lets the parent re-evaluate the compound button.
                UILowTower.onClick.Add(() =>
                {
                    RecipeUI.RemoveSelectedTurret(construct);
                    RecipeUI.TryShowCompoundButton();
                });

                // Example: ingredients at levels 2, 3 and 2 give levelSum 7.
                levelSum += setting.TurretSetting.Level;
            }
            // In cost mode the number of constructs, not their levels, lowers the cost.
            if (m_Setting.MoneyCost > 0)
            {
                m_State.SetSelectedIndex(1);
                SetCost(constructs.Count);
            }
            else
            {
                m_State.SetSelectedIndex(0);
                SetLevel(levelSum);
            }
            // The prime tip is refreshed in both modes, even when it is hidden.
            SetLengthAndPrime(levelSum);
        }

        void SetIcon(Texture2D icon)
        {
            m_C_HighTower.m_Loader_Tower.url = Pelrero.ResourceManager.Inst.GetTextureUrl(icon);
        }

        void SetTargetName(string text)
        {
            m_C_HighTower.m_Text_Tip.text = text;
        }
        void SetLevel(int level)
        {
            m_Text_Level_Tip.SetVar("level", level.ToString()).FlushVars();
        }

        void SetLengthAndPrime(int levelSum)
        {
            string length = "";
            string next = "";
            // A prime sum shows its GetPrimeIndex result plus one as the length; any other sum
            // shows "-".
            if (PrimeNumber.IsPrime(levelSum))
            {
                length = (PrimeNumber.GetPrimeIndex(levelSum) + 1).ToString();
            }
            else
            {
                length = "-";
            }
            // A next-prime result of -1 is shown as "-"; otherwise that number is shown.
            if (PrimeNumber.GetNextPrimeNum(levelSum) != -1)
            {
                next = PrimeNumber.GetNextPrimeNum(levelSum).ToString();
            }
            else
            {
                next = "-";
            }

            m_Text_Recipe_Tip.SetVar("length", length).SetVar("next", next).FlushVars();
        }

        void SetCost(int amount)
        {
            // Example: MoneyCost 100, MoneyCostReducePerTurret 15 and 3 constructs give 100 - 45 =
            // 55; with 8 constructs the result is -20, which Max clamps to 0.
            double cost = m_Setting.MoneyCost - amount * m_Setting.MoneyCostReducePerTurret;
            cost = Math.Max(cost, 0d);
            // The cost goes into the same "level" variable as the level total, formatted with no
            // decimals.
            m_Text_Level_Tip.SetVar("level", cost.ToString("0")).FlushVars();
        }
    }
}
