/*
 * Fills a panel describing the tower a recipe builds. It shows the icon, name, short name, covered
 * size, recipe materials or text formula, base combat stats, trait descriptions and range details.
 * SetAll reads the construct setting and a turret that Main.Game holds as an example for it, hides
 * the panel when that turret is null, and otherwise fills each section. The recipe, base-stat and
 * trait sub-panels are children 0, 1 and 2 of m_List_Turret. SetColor stores the colour index that
 * SetRecipe later passes to material items, so call it before SetAll for the colour to apply to
 * those items.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;
using Pelrero.TurretSystem;

namespace PelreroUI
{
    public class UI_C_Level_Recipe_TowerMessage : GComponent
    {
        public GImage m_n68;
        public GImage m_n65;
        public GGraph m_Img_Line3;
        public GTextField m_Text_TowerName;
        public GList m_List_Turret;
        public UI_C_BuildingMessage_Turret_RangeAndBullet m_C_Range;
        public GGraph m_Size;
        public UI_C_BuildingMessage_Loader_Icon m_Loader_TowerIcon;
        public GTextField m_Text_Size;
        public GTextField m_Text_TurretIndex;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76qnfv7i";

        public static UI_C_Level_Recipe_TowerMessage CreateInstance()
        {
            return (UI_C_Level_Recipe_TowerMessage)UIPackage.CreateObject("PelreroUI", "C_Level_Recipe_TowerMessage");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n68 = (GImage)GetChildAt(0);
            m_n65 = (GImage)GetChildAt(1);
            m_Img_Line3 = (GGraph)GetChildAt(2);
            m_Text_TowerName = (GTextField)GetChildAt(3);
            m_List_Turret = (GList)GetChildAt(4);
            m_C_Range = (UI_C_BuildingMessage_Turret_RangeAndBullet)GetChildAt(5);
            m_Size = (GGraph)GetChildAt(6);
            m_Loader_TowerIcon = (UI_C_BuildingMessage_Loader_Icon)GetChildAt(7);
            m_Text_Size = (GTextField)GetChildAt(8);
            m_Text_TurretIndex = (GTextField)GetChildAt(9);
            m_C = GetTransitionAt(0);
            m_D = GetTransitionAt(1);
        }

        //数据
        Game Game => Main.Game;


        //访问部件
        UI_C_BuildingMessage_Recipe m_RecipeUI => (m_List_Turret.GetChildAt(0) as UI_C_BuildingMessage_Recipe);
        /// <summary>
        /// Like the recipe lookup above, these properties index m_List_Turret on every access. They
        /// assume the recipe, base-stat and trait boxes sit at positions 0, 1 and 2; an `as` cast
        /// on a child of another type yields null, and the first member access then throws.
        /// </summary>
        UI_C_BuildingMessage_Turret_BaseMessage_New m_BaseBox => (m_List_Turret.GetChildAt(1) as UI_C_BuildingMessage_Turret_BaseMessage_New);
        UI_C_BuildingMessage_Turret_Character m_TraitBox => (m_List_Turret.GetChildAt(2) as UI_C_BuildingMessage_Turret_Character);

        /// <summary>
        /// Starts at 1, so material items and transitions use the first colour scheme until
        /// SetColor changes it.
        /// </summary>
        int m_colorIndex = 1;

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // A freshly built panel starts hidden; SetAll or Show makes it visible.
            Hide();
        }

        public void SetAll(RecipeSetting recipeSetting)
        {
            ConstructSetting constructSetting = recipeSetting.TargetSetting;
            Vector3Int size3 = constructSetting.GetCoveredSize();
            TurretSetting um_towerSetting = constructSetting.TurretSetting;
            // Stats are read from this example Turret object rather than from the setting, so
            // displayed values reflect that instance.
            Turret um_tower = Game.ConstructExample_GetBySetting(constructSetting).Turret;
            if (um_tower == null)
            {
                visible = false;
                return;
            }
            visible = true;
            m_Loader_TowerIcon.m_Loader_TowerIcon.url = ResourceManager.Inst.GetTextureUrl(recipeSetting.TargetSetting.Icon);
            m_Text_TowerName.text = um_towerSetting.GetLocalFullName();
            m_Text_TurretIndex.text = um_towerSetting.GetLocalShortName();
            // For a covered size of (2, 3, 1) this sets the text's {size} variable to "2x3x1";
            // FlushVars applies the substitution.
            m_Text_Size.SetVar("size",$"{size3.x}x{size3.y}x{size3.z}").FlushVars();

            SetRecipe(recipeSetting,m_colorIndex);
            SetBaseAttribute(um_tower);
            SetTrait(um_tower);
            SetRangeAndBullet(um_tower);
        }



        void SetRecipe(RecipeSetting setting, int colorIndex)
        {
            // 文字配方
            if (setting.IsTextFormula)
            {
                SetTextFormula();
                // Text-formula recipes use state page 4 and skip the material list entirely.
                m_RecipeUI.m_State.SetSelectedIndex(4);
                return;
            }

            // Selects the state page from the slot count minus two, kept within 0 to 3. For
            // example, a recipe with 4 slots gives 4 - 2 = 2, selecting page 2.
            int materialSlotIndex = Utility.NumberEX.Clamp(setting.Slots.Count - 2, 0, 3, Utility.ClampTypes.Default);
            m_RecipeUI.m_State.SetSelectedIndex(materialSlotIndex);
            SetMaterials();
            return;


            void SetTextFormula()
            {
                m_RecipeUI.m_Text_Name.text = setting.GetLocalRecipe();
            }
            void SetMaterials()
            {
                // Returning old items to the pool first keeps repeated SetAll calls from piling up
                // material items; one item is then added per slot in slot order.
                m_RecipeUI.m_List_Turrets.RemoveChildrenToPool();
                foreach (RecipeSlotSetting slotSetting in setting.Slots)
                {
                    UI_C_BuildingMessage_Recipe_Item target = m_RecipeUI.m_List_Turrets.AddItemFromPool("ui://jsuuai76ul9jb2mi") as UI_C_BuildingMessage_Recipe_Item;
                    target.SetColor(colorIndex);
                    target.SetSlot(slotSetting);
                }
            }
        }

        void SetBaseAttribute(Turret turret)
        {
            // Order sets priority: any non-zero acid damage selects page 1 even for a turret that
            // cannot attack, and page 2 applies only when acid is zero and CanAttack is false.
            if (turret.AcidDamage != 0)
            {
                m_BaseBox.m_State.SetSelectedIndex(1);
            }
            else if (!turret.Setting.CanAttack)
            {
                m_BaseBox.m_State.SetSelectedIndex(2);
            }
            else
            {
                m_BaseBox.m_State.SetSelectedIndex(0);
            }

            m_BaseBox.m_Text_Value_Atk.text = DoubleToString.DoubleToLocalization(turret.Attack);
            // Crit chance and crit damage are fractions shown as whole percentages, e.g. 0.15
            // shows "15%". The shoot interval keeps up to three decimals (0.5 shows "0.5"), and
            // range is rounded to a whole number.
            m_BaseBox.m_Text_Value_Crit.text = $"{turret.CritChance * 100f:0}%";
            m_BaseBox.m_Text_Value_CritDamge.text = $"{turret.CritDamage * 100f:0}%";
            m_BaseBox.m_Text_Value_ShootTime.text = $"{turret.ShootInterval:0.###}";
            m_BaseBox.m_Text_Value_Range.text = $"{turret.CanAttackRange:0}";
            m_BaseBox.m_Text_Value_Acid.text = DoubleToString.DoubleToLocalization(turret.AcidDamage);
        }

        void SetTrait(Turret turret)
        {
            // This is the same child that m_TraitBox returns, read directly here.
            GList target = (m_List_Turret.GetChildAt(2) as UI_C_BuildingMessage_Turret_Character).m_List_Character;
            var local = turret.Setting.GetLocalDescriptions();

            target.RemoveChildrenToPool();
            foreach (var item in local)
            {
                UI_C_BuildingMessage_Construct_Item obj = target.AddItemFromPool("ui://jsuuai76t56cb2lf") as UI_C_BuildingMessage_Construct_Item;
                // Each description is a pair: Item1 is a description type turned into a localized
                // label, and Item2 is the text shown beside it.
                obj.m_Text_Tip.text = LocalizationHelper.DescriptionTypeToString(item.Item1);
                obj.m_Text_Character.text = item.Item2;
            }
            // ResizeToFit sizes the list to its items before the minimum height below is applied.
            target.ResizeToFit();

            // Stretches the trait list to fill what remains of 367 units after the recipe and base
            // boxes. For example, heights 120 and 150 leave 97, so a list 60 high grows to 97
            // while a taller one keeps its height. If the two boxes exceed 367, the limit is
            // negative and nothing is stretched.
            float maxHeight = 367 - m_List_Turret.GetChildAt(0).height - m_List_Turret.GetChildAt(1).height;
            if (target.height < maxHeight) target.height = maxHeight;
        }
        void SetRangeAndBullet(Turret turret)
        {
            m_C_Range.SetDetail(turret);
        }

        public void SetColor(int colorIndex)
        {
            m_colorIndex = colorIndex;
            // Index 1 plays each sub-panel's C transition and 2 plays its D transition; any other
            // value is stored without playing anything, though SetRecipe will still pass it to
            // material items.
            switch (m_colorIndex)
            {
                case 1:
                    m_RecipeUI.m_C.Play();
                    m_BaseBox.m_C.Play();
                    m_TraitBox.m_C.Play();
                    m_C_Range.m_C.Play();
                    break;
                case 2:
                    m_RecipeUI.m_D.Play();
                    m_BaseBox.m_D.Play();
                    m_TraitBox.m_D.Play();
                    m_C_Range.m_D.Play();
                    break;

            }
        }

        public void Show()
        {
            visible = true;
        }

        public void Hide()
        {
            visible = false;
        }
    }
}
