/*
 * Binds one entry of the full recipe list: a page controller plus a down-state child and an
 * up-state child. SetAll fills both children with the same recipe's tower icon and short name.
 * UI_C_Level_Recipe switches m_State between pages 0 and 1 as the recipe is selected, and calls
 * SetColor with the difficulty index.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_Level_Recipe_Item : GComponent
    {
        public Controller m_State;
        public UI_C_Level_Recipe_Item_DownState m_C_DownState;
        public UI_C_Level_Recipe_Item_UpState m_C_UpState;
        public Transition m_OverToSelectedOevr;
        public Transition m_SelectedOverToOver;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76mgmlb2qg";

        public static UI_C_Level_Recipe_Item CreateInstance()
        {
            return (UI_C_Level_Recipe_Item)UIPackage.CreateObject("PelreroUI", "C_Level_Recipe_Item");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            // Children are bound by index; child 0 must be built as the DownState class and child
            // 1 as the UpState class, or the casts throw.
            m_C_DownState = (UI_C_Level_Recipe_Item_DownState)GetChildAt(0);
            m_C_UpState = (UI_C_Level_Recipe_Item_UpState)GetChildAt(1);
            m_OverToSelectedOevr = GetTransitionAt(0);
            m_SelectedOverToOver = GetTransitionAt(1);
            m_C = GetTransitionAt(2);
            m_D = GetTransitionAt(3);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            this.onAddedToStage.Add(() =>
            {
            });
        }


        public void SetAll(Pelrero.Gameplay.RecipeSetting recipeSetting)
        {
            // The icon URL goes into both the shadow and the tower loader of each child, and the
            // turret's localized short name into each name field, so whichever page is showing
            // displays the same recipe.
            m_C_DownState.m_Loader_Tower_Shadow.url = Pelrero.ResourceManager.Inst.GetTextureUrl(recipeSetting.TargetSetting.Icon);
            m_C_DownState.m_Loader_Tower.url = Pelrero.ResourceManager.Inst.GetTextureUrl(recipeSetting.TargetSetting.Icon);
            m_C_DownState.m_Text_Name.text = recipeSetting.TargetSetting.TurretSetting.GetLocalShortName();
            m_C_UpState.m_C_Selected.m_Loader_Tower_Shadow.url = Pelrero.ResourceManager.Inst.GetTextureUrl(recipeSetting.TargetSetting.Icon);
            m_C_UpState.m_C_Selected.m_Loader_Tower.url = Pelrero.ResourceManager.Inst.GetTextureUrl(recipeSetting.TargetSetting.Icon);
            m_C_UpState.m_C_Selected.m_Text_Name.text = recipeSetting.TargetSetting.TurretSetting.GetLocalShortName();
        }

        /// <summary>
        /// Index 1 plays m_C and 2 plays m_D; any other value does nothing.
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
    }
}
