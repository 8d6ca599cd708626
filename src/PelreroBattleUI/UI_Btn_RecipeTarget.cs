/*
 * Binds the recipe result button and fills it from a recipe setting. After ConstructFromXML binds
 * the fields by index, SetConstructSetting stores the recipe, writes the target turret's title and
 * icon to both the main and shadow layers, and replaces the hover handlers. Hovering pushes a
 * building tooltip for an example construct of the target and switches that message to the recipe.
 * Leaving pops it by this sender.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
	public class UI_Btn_RecipeTarget : GButton
	{
		public FairyGUI.Controller m_button;
		public FairyGUI.GGraph m_Img_BackGround;
		public FairyGUI.GLoader m_Loader_Icon_Shadow;
		public FairyGUI.GLoader m_Loader_Icon;
		public FairyGUI.GTextField m_Text_Name_Shadow;
		public FairyGUI.GTextField m_Text_Name;
		public FairyGUI.Transition m_UpToOver;
		public FairyGUI.Transition m_OverToUp;
		public FairyGUI.Transition m_OvedToDown;
		public FairyGUI.Transition m_DownToOver;
		public FairyGUI.Transition m_DownToUp;
		public const string URL = "ui://rkteh6xhago427";

		public static UI_Btn_RecipeTarget CreateInstance()
		{
			return (UI_Btn_RecipeTarget)UIPackage.CreateObject("PelreroBattleUI", "Btn_RecipeTarget");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_Img_BackGround = (FairyGUI.GGraph)GetChildAt(0);
			m_Loader_Icon_Shadow = (FairyGUI.GLoader)GetChildAt(1);
			m_Loader_Icon = (FairyGUI.GLoader)GetChildAt(2);
			m_Text_Name_Shadow = (FairyGUI.GTextField)GetChildAt(3);
			m_Text_Name = (FairyGUI.GTextField)GetChildAt(4);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OvedToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);

		}
        private RecipeSetting m_setting;
        public void SetConstructSetting(RecipeSetting setting) 
        {
            m_setting = setting;
            // The target is read once here, and the roll-over closure keeps this value for
            // lookups.
            var turretSetting = this.m_setting.TargetSetting;
            this.SetName(turretSetting.GetTitle());
            this.SetIcon(turretSetting.Icon);
            // Clearing before adding lets the button be reused for another recipe without stacking
            // handlers.
            this.onRollOver.Clear();
            this.onRollOver.Add(() => {
                if (setting != null)
                {
                    var construct = Main.Battle.ConstructLogic.GetConstructExampleBySetting(turretSetting);
                    UICenter.View_Battle_Main.BuildingMessage_Push(this, construct, 4);
                    // Called after the push in the same handler, with the recipe stored on this
                    // button.
                    UICenter.View_Battle_Main.BuildingMessage_SwitchToRecipe(this.m_setting);
                }
            });
            this.onRollOut.Clear();
            this.onRollOut.Add(() => {
                UICenter.View_Battle_Main.BuildingMessage_Pop(this);
            });
        }
        private void SetName(string name) 
        {
            this.m_Text_Name.text = name;
            // Both text layers always receive the same string.
            this.m_Text_Name_Shadow.text = name;
        }
        private void SetIcon(Texture2D texture) 
        {
            // Both loaders get the URL for the same texture, so the icon and its shadow never show
            // different images.
            this.m_Loader_Icon.url = ResourceManager.Inst.GetTextureUrl(texture);
            this.m_Loader_Icon_Shadow.url = ResourceManager.Inst.GetTextureUrl(texture);
        }
    }
}
