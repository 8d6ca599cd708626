/*
 * Displays one ingredient slot of a recipe. SetColor plays one of three transitions chosen by an
 * index. SetSlot decides from a RecipeSlotSetting whether the slot shows a concrete turret's icon
 * and short name, or a placeholder icon with a short hint for slots limited by category or level.
 * Neither method resets state it does not touch, so the result depends on what was shown before.
 */
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;
using Pelrero.Gameplay;
using Pelrero.TurretSystem;

namespace PelreroUI
{
    public class UI_C_BuildingMessage_Recipe_Item : GComponent
    {
        public GGraph m_SIZE;
        public GGraph m_BackGround;
        public GLoader m_Loader_Icon;
        public GTextField m_Text_Name;
        public GGraph m_BackGround_Line;
        public GGraph m_BackGround_LineD;
        public GGraph m_BackGround_LineHandBook;
        public Transition m_C;
        public Transition m_D;
        public Transition m_HandBook;
        public const string URL = "ui://jsuuai76ul9jb2mi";

        public static UI_C_BuildingMessage_Recipe_Item CreateInstance()
        {
            return (UI_C_BuildingMessage_Recipe_Item)UIPackage.CreateObject("PelreroUI", "C_BuildingMessage_Recipe_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_SIZE = (GGraph)this.GetChildAt(0);
            this.m_BackGround = (GGraph)this.GetChildAt(1);
            this.m_Loader_Icon = (GLoader)this.GetChildAt(2);
            this.m_Text_Name = (GTextField)this.GetChildAt(3);
            this.m_BackGround_Line = (GGraph)this.GetChildAt(4);
            this.m_BackGround_LineD = (GGraph)this.GetChildAt(5);
            this.m_BackGround_LineHandBook = (GGraph)this.GetChildAt(6);
            this.m_C = this.GetTransitionAt(0);
            this.m_D = this.GetTransitionAt(1);
            this.m_HandBook = this.GetTransitionAt(2);
        }

        /// <summary>
        /// Index 0 plays m_HandBook, 1 plays m_C and 2 plays m_D. Any other value plays nothing.
        /// </summary>
        public void SetColor(int colorIndex)
        {
            switch (colorIndex)
            {
                case 0:
                    {
                        m_HandBook.Play();
                        break;
                    }
                case 1:
                    {
                        m_C.Play();
                        break;
                    }
                case 2:
                    {
                        m_D.Play();
                        break;
                    }
            }
        }

        public void SetSlot(RecipeSlotSetting slotSetting)
        {
            // Branches are tested in order. A non-specific slot limited to category A or C shows
            // the category placeholder even if it also has a level limit.
            if (slotSetting.SpecificSetting == false && slotSetting.CategoryLimitType == CategoryLimitTypes.Specific && slotSetting.Category == Turret.Category.A)
            {
                m_Loader_Icon.url = "ui://jsuuai76fwf1b22b";
                m_Text_Name.text = "A?";
            }
            else if (slotSetting.SpecificSetting == false && slotSetting.CategoryLimitType == CategoryLimitTypes.Specific && slotSetting.Category == Turret.Category.C)
            {
                m_Loader_Icon.url = "ui://jsuuai76fwf1b22c";
                m_Text_Name.text = "C?";
            }
            else if (slotSetting.SpecificSetting == false && slotSetting.LevelLimitType == LevelLimitTypes.Specific)
            {
                // Reached only when no category placeholder applied. A level-limited slot with
                // Level 3 shows "?3".
                m_Loader_Icon.url = "ui://jsuuai76fwf1b22e";
                m_Text_Name.text = "?" + slotSetting.Level.ToString();
            }
            else if (slotSetting.SpecificSetting == true)
            {
                // A specific slot takes its icon and short name from the ingredient's own
                // settings. If no branch matches, for example a non-specific slot with no limit,
                // the icon and name keep their previous values.
                m_Loader_Icon.url = ResourceManager.Inst.GetTextureUrl(slotSetting.IngredientSetting.Icon);
                m_Text_Name.text = slotSetting.IngredientSetting.TurretSetting.GetLocalShortName();
            }
        }
    }
}
