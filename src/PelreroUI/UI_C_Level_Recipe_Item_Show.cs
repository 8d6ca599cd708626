/*
 * Binds one slot of the selected-recipe list: a state controller, a size graph, a line image, a
 * model child that holds the tower visuals, and six transitions. UI_C_Level_Recipe fills each slot
 * once per enabled recipe with SetAll, switches m_State to page 1 while that recipe is selected,
 * and calls SetColor with the difficulty index.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero.Gameplay;

namespace PelreroUI
{
    public class UI_C_Level_Recipe_Item_Show : GComponent
    {
        public Controller m_State;
        public GGraph m_Size;
        public GImage m_Img_Line;
        public UI_C_Level_Recipe_Item_Show_Model m_C_Item;
        public Transition m_Show;
        public Transition m_Hide;
        public Transition m_Move_Show;
        public Transition m_Move_Hide;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76mgmlb2qj";

        public static UI_C_Level_Recipe_Item_Show CreateInstance()
        {
            return (UI_C_Level_Recipe_Item_Show)UIPackage.CreateObject("PelreroUI", "C_Level_Recipe_Item_Show");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_Size = (GGraph)GetChildAt(0);
            m_Img_Line = (GImage)GetChildAt(1);
            // Child 2 must be built as UI_C_Level_Recipe_Item_Show_Model, which provides the
            // loaders and the name field that SetAll writes to.
            m_C_Item = (UI_C_Level_Recipe_Item_Show_Model)GetChildAt(2);
            m_Show = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
            m_Move_Show = GetTransitionAt(2);
            m_Move_Hide = GetTransitionAt(3);
            m_C = GetTransitionAt(4);
            m_D = GetTransitionAt(5);
        }

        /// <summary>
        /// Index 1 plays m_C and 2 plays m_D; other values leave the slot unchanged.
        /// </summary>
        public void SetColor(int index)
        {
            switch (index)
            {
                case 1:
                    this.m_C.Play();
                    break;
                case 2:
                    this.m_D.Play();
                    break;
            }
        }

        /// <summary>
        /// Reads the recipe's TargetSetting once, then puts the same icon URL into the tower and
        /// shadow loaders and the turret's short name into the name field.
        /// </summary>
        public void SetAll(RecipeSetting recipeSetting)
        {
            Pelrero.ConstructSystem.ConstructSetting setting = recipeSetting.TargetSetting;
            this.m_C_Item.m_Loader_Tower.url = Pelrero.ResourceManager.Inst.GetTextureUrl(setting.Icon);
            this.m_C_Item.m_Loader_Tower_Shadow.url = Pelrero.ResourceManager.Inst.GetTextureUrl(setting.Icon);
            this.m_C_Item.m_Text_Name.text = setting.TurretSetting.GetLocalShortName();
        }
    }
}
