/*
 * Shows a text-style recipe as one clickable target entry. ConstructFromXML binds the nested
 * target button by index. SetRecipeSetting then fills that button's icon, short name and construct
 * setting from the recipe, and rewires the click to play a sound and hand this recipe to the main
 * battle view's SetCraft.
 */
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public class UI_C_RecipeItem_Recipe_Text : FairyGUI.GButton
    {
        public FairyGUI.Controller m_button;
        public FairyGUI.GGraph m_Img_BackGround;
        public UI_Btn_RecipeTarget m_Btn_Target;
        public FairyGUI.Transition m_UpToOver;
        public FairyGUI.Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhie7211e";

        public static UI_C_RecipeItem_Recipe_Text CreateInstance()
        {
            return (UI_C_RecipeItem_Recipe_Text)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_RecipeItem_Recipe_Text");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_button = this.GetControllerAt(0);
            this.m_Img_BackGround = (FairyGUI.GGraph)this.GetChildAt(0);
            this.m_Btn_Target = (UI_Btn_RecipeTarget)this.GetChildAt(1);
            this.m_UpToOver = this.GetTransitionAt(0);
            this.m_OverToUp = this.GetTransitionAt(1);
        }

        public void SetRecipeSetting(RecipeSetting setting)
        {
            m_Btn_Target.m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(setting.TargetSetting.Icon);
            m_Btn_Target.m_Text_Name.text = setting.TargetSetting.TurretSetting.GetLocalShortName();
            m_Btn_Target.SetConstructSetting(setting);

            // Items come from the list pool and keep earlier handlers, so without this clear a
            // reused item would call SetCraft once per past setup.
            onClick.Clear();
            // The lambda captures this call's setting, so a click crafts the recipe most recently
            // assigned.
            onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickTopPanel");
                UICenter.View_Battle_Main.SetCraft(setting);
            });
        }
    }
}
