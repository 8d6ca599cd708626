/*
 * Builds a handbook page that describes a turret construct. SetAll(ConstructSetting) looks up an
 * example turret for the setting and hides the whole page when there is none. Otherwise it fills
 * the header, collapses the recipe box, fills the base stats, trait list and range panel, and then
 * plays each sub-panel's handbook transition. SetAll(RecipeSetting) runs that first and then
 * SetRecipe, which expands the recipe box again. The sub-panels are reached through the first
 * three children of m_List_Turret.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;
using Pelrero.TurretSystem;
using Utility;

namespace PelreroUI
{
    public class UI_C_HandBook_Recipe_TowerMessage : GComponent
    {
        public Controller m_State;
        public GImage m_n65;
        public GGraph m_Img_Line3;
        public GTextField m_Text_TowerName;
        public GList m_List_Turret;
        public UI_C_BuildingMessage_Turret_RangeAndBullet m_C_Range;
        public GGraph m_Size;
        public UI_C_BuildingMessage_Loader_Icon m_Loader_TowerIcon;
        public GTextField m_Text_Size;
        public GTextField m_Text_TurretIndex;
        public Transition m_Init;
        public const string URL = "ui://jsuuai76ukwgzb2ve";

        public static UI_C_HandBook_Recipe_TowerMessage CreateInstance()
        {
            return (UI_C_HandBook_Recipe_TowerMessage)UIPackage.CreateObject("PelreroUI", "C_HandBook_Recipe_TowerMessage");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_n65 = (GImage)GetChildAt(0);
            m_Img_Line3 = (GGraph)GetChildAt(1);
            m_Text_TowerName = (GTextField)GetChildAt(2);
            m_List_Turret = (GList)GetChildAt(3);
            m_C_Range = (UI_C_BuildingMessage_Turret_RangeAndBullet)GetChildAt(4);
            m_Size = (GGraph)GetChildAt(5);
            m_Loader_TowerIcon = (UI_C_BuildingMessage_Loader_Icon)GetChildAt(6);
            m_Text_Size = (GTextField)GetChildAt(7);
            m_Text_TurretIndex = (GTextField)GetChildAt(8);
            m_Init = GetTransitionAt(0);
        }

        #region ...
        private Game Game => Main.Game;
        #endregion

        #region ...
        /// <summary>
        /// These are looked up on every access and cast with as, so a child of another type at that
        /// position yields null instead of throwing.
        /// </summary>
        private UI_C_BuildingMessage_Recipe m_RecipeUI => m_List_Turret.GetChildAt(0) as UI_C_BuildingMessage_Recipe;
        private UI_C_BuildingMessage_Turret_BaseMessage_New m_BaseBox => m_List_Turret.GetChildAt(1) as UI_C_BuildingMessage_Turret_BaseMessage_New;
        private UI_C_BuildingMessage_Turret_Character m_TraitBox => m_List_Turret.GetChildAt(2) as UI_C_BuildingMessage_Turret_Character;
        #endregion

        #region ...
        /// <summary>
        /// The page starts hidden, so it appears only after SetAll finds a turret or Show is
        /// called.
        /// </summary>
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            Hide();
        }

        #region ...
        public void SetAll(RecipeSetting setting)
        {
            var baseSetting = setting.TargetSetting;

            // Order matters here: SetAll collapses the recipe box to height 0, and SetRecipe must
            // run after it to show the box again at 141.
            SetAll(baseSetting);
            SetRecipe(setting);
        }

        public void SetAll(ConstructSetting setting)
        {
            #region ...
            var size = setting.GetCoveredSize();

            var turretSetting = setting.TurretSetting;
            var turret = Game.ConstructExample_GetBySetting(setting).Turret;
            #endregion

            #region ...
            // With no turret, nothing below is updated, so the page keeps whatever an earlier call
            // wrote while it stays hidden.
            if (turret is null)
            {
                this.visible = false;
                return;
            }

            this.visible = true;

            #region ...
            this.m_Loader_TowerIcon.m_Loader_TowerIcon.url = ResourceManager.Inst.GetTextureUrl(setting.Icon);
            m_Text_TowerName.text = turretSetting.GetLocalFullName();
            m_Text_TurretIndex.text = turretSetting.GetLocalShortName();
            // A covered size of (2,3,1) gives the size variable the text 2x3x1.
            m_Text_Size.SetVar("size", $"{size.x}x{size.y}x{size.z}").FlushVars();//长宽高
            #endregion
            #endregion

            #region ...
            m_RecipeUI.height = 0;
            m_RecipeUI.visible = false;

            SetBaseAttribute(turret);

            SetTrait(turret);
            SetRangeAndBullet(turret);

            SetColor_Handbook();
            #endregion
        }

        public void SetAll_MapObject(ConstructSetting setting)
        {
        }
        #endregion

        #region ...
        private void SetRecipe(RecipeSetting setting)
        {
            m_RecipeUI.visible = true;
            m_RecipeUI.height = 141;

            if (setting.IsTextFormula)
            {
                SetTextFormula();

                m_RecipeUI.m_State.SetSelectedIndex(4);//文本公式
            }

            else
            {
                // Two slots give state 0 and three slots give state 1. One slot is held at 0 and
                // six or more are held at 3, while state 4 is kept for text formulas.
                var index = NumberEX.Clamp(setting.Slots.Count - 2, 0, 3);
                m_RecipeUI.m_State.SetSelectedIndex(index);

                SetMaterials();
            }

            void SetTextFormula()
            {
                m_RecipeUI.m_Text_Name.text = setting.GetLocalRecipe();
            }
            void SetMaterials()
            {
                m_RecipeUI.m_List_Turrets.RemoveChildrenToPool();
                foreach (var slot in setting.Slots)
                {
                    // Each slot gets one pooled item, and SetColor(0) is applied before the slot
                    // data.
                    var item = m_RecipeUI.m_List_Turrets.AddItemFromPool("ui://jsuuai76ul9jb2mi") as UI_C_BuildingMessage_Recipe_Item;

                    item.SetColor(0);
                    item.SetSlot(slot);
                }
            }
        }

        private void SetBaseAttribute(Turret turret)
        {
            #region ...
            // The checks run in order, so a turret with nonzero acid damage takes state 1 even
            // when its setting cannot attack. State 2 applies only to non-attacking turrets
            // without acid damage.
            if (turret.AcidDamage != 0)
                m_BaseBox.m_State.SetSelectedIndex(1);//酸雨

            else if (!turret.Setting.CanAttack)
                m_BaseBox.m_State.SetSelectedIndex(2);//辅助

            else
                m_BaseBox.m_State.SetSelectedIndex(0);//普通
            #endregion

            #region ...
            m_BaseBox.m_Text_Value_Atk.text = DoubleToString.DoubleToLocalization(turret.Attack);
            // Crit chance and crit damage are stored as fractions, so 0.25 shows as 25% and 1.5 as
            // 150%. The shoot interval keeps up to three decimals, so 1.2346 shows as 1.235 and
            // 0.5 as 0.5. The range is rounded to a whole number.
            m_BaseBox.m_Text_Value_Crit.text = $"{turret.CritChance * 100:0}%";
            m_BaseBox.m_Text_Value_CritDamge.text = $"{turret.CritDamage * 100:0}%";
            m_BaseBox.m_Text_Value_ShootTime.text = $"{turret.ShootInterval:0.###}";
            m_BaseBox.m_Text_Value_Range.text = $"{turret.CanAttackRange:0}";
            m_BaseBox.m_Text_Value_Acid.text = DoubleToString.DoubleToLocalization(turret.AcidDamage);
            #endregion
        }

        private void SetTrait(Turret turret)
        {
            var list = m_TraitBox.m_List_Character;
            var lis = turret.Setting.GetLocalDescriptions();

            list.RemoveChildrenToPool();

            float y;
            foreach (var (tip, des) in lis)
            {
                var item = list.AddItemFromPool("ui://jsuuai76t56cb2lf") as UI_C_BuildingMessage_Construct_Item;
                item.m_Text_Tip.text = LocalizationHelper.DescriptionTypeToString(tip);
                item.m_Text_Character.text = des;
            }

            // After the list is fitted to its items, its height is raised to at least 513 minus
            // the heights of the first two m_List_Turret children. With the recipe collapsed to 0
            // and a base box of 200, the minimum is 313. Within SetAll(RecipeSetting), this runs
            // before SetRecipe sets the recipe box back to 141.
            list.ResizeToFit();

            y = m_List_Turret.GetChildAt(0).height + m_List_Turret.GetChildAt(1).height;
            y = 513 - y;

            if (list.height < y)
                list.height = y;
        }
        #endregion

        #region ...
        public void SetColor_Handbook()
        {
            // This plays the handbook transition on all four sub-panels, so each accessor must
            // resolve to a non-null child before the call.
            m_RecipeUI.m_HandBook.Play();
            m_BaseBox.m_HandBook.Play();
            m_TraitBox.m_HandBook.Play();
            m_C_Range.m_HandBook.Play();
        }
        #endregion

        #region ...
        private void SetRangeAndBullet(Turret turret)
        {
            // Range and bullet details are passed entirely to the range panel.
            m_C_Range.SetDetail(turret);
        }
        #endregion

        #region ...
        public void Show()
        {
            this.visible = true;
        }

        public void Hide()
        {
            this.visible = false;
        }
        #endregion
        #endregion
    }
}
