/*
 * Shows details for one construct, tracked by Id and resolved through GeneralObject.Get on every
 * access. SetConstruct is the entry point: it moves equipment event subscriptions from the
 * previous construct's turret to the new one, sets the icon and Id, then calls UpdateUI. UpdateUI
 * fills the name and size, then either the turret list or the effect list of the construct child,
 * and skips the work when the resolved construct is the one last rendered. SetRecipe fills a
 * separate recipe list from a recipe setting plus the current construct's turret.
 */
namespace PelreroBattleUI
{
    using System;
    using FairyGUI;
    using UnityEngine;
    using Utility.GameSystem.LocalizationSystem;
    using Pelrero;
    using Pelrero.ConstructSystem;
    using Pelrero.Gameplay;
    using Pelrero.TurretSystem;
    using Pelrero.EquipmentSystem;
    using Utility.GeneralObject;
    
    [Serializable]
    public class UI_C_BuildingMessage : GComponent
    {
        public Controller m_State;
        public GGraph m_Img_BackGround;
        public GGraph m_Img_Line2;
        public GTextField m_Text_TowerName;
        public UI_C_BuildingMessage_Construct m_C_BuildingMessage_Construct;
        public GList m_List_Recipe;
        public GList m_List_Turret;
        public UI_C_BuildingMessage_Turret_RangeAndBullet m_C_Range;
        public UI_C_BuildingMessage_Loader_Icon m_Loader_TowerIcon;
        public GTextField m_Text_Size;
        public GTextField m_Text_TurretIndex;
        public Transition m_Turret;
        public Transition m_Construct;
        public Transition m_Recipe;
        /// <summary>
        /// Stores only the Id, written by SetConstruct (Guid.Empty for null); the Construct
        /// property resolves it through GeneralObject.Get on each read.
        /// </summary>
        private Guid m_constructId;
        /// <summary>
        /// Construct last rendered by UpdateUI, kept so the same construct is not rebuilt twice in
        /// a row.
        /// </summary>
        private Construct oldConstruct;
        public const string URL = "ui://rkteh6xhq319a3";
        
        public static UI_C_BuildingMessage CreateInstance()
        {
            return (UI_C_BuildingMessage)UIPackage.CreateObject("PelreroBattleUI", "C_BuildingMessage");
        }
        
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_State = this.GetControllerAt(0);
            this.m_Img_BackGround = ((GGraph)(this.GetChildAt(0)));
            this.m_Img_Line2 = ((GGraph)(this.GetChildAt(1)));
            this.m_Text_TowerName = ((GTextField)(this.GetChildAt(2)));
            this.m_C_BuildingMessage_Construct = ((UI_C_BuildingMessage_Construct)(this.GetChildAt(3)));
            this.m_List_Recipe = ((GList)(this.GetChildAt(4)));
            this.m_List_Turret = ((GList)(this.GetChildAt(5)));
            this.m_C_Range = ((UI_C_BuildingMessage_Turret_RangeAndBullet)(this.GetChildAt(6)));
            this.m_Loader_TowerIcon = ((UI_C_BuildingMessage_Loader_Icon)(this.GetChildAt(7)));
            this.m_Text_Size = ((GTextField)(this.GetChildAt(8)));
            this.m_Text_TurretIndex = ((GTextField)(this.GetChildAt(9)));
            this.m_Turret = this.GetTransitionAt(0);
            this.m_Construct = this.GetTransitionAt(1);
            this.m_Recipe = this.GetTransitionAt(2);
        }
        
        private Construct Construct
        {
            get
            {
                return GeneralObject.Get<Construct>(this.m_constructId);
            }
        }
        
        private Battle Battle
        {
            get
            {
                return Main.Battle;
            }
        }
        
        public void Show()
        {
            this.visible = true;
        }
        
        public void Hide()
        {
            this.visible = false;
        }
        
        public void UpdateUI()
        {
            // A missing construct, or one without a setting, hides the panel. Visibility is only
            // turned off here; Show sets it back.
            Construct construct = this.Construct;
            if (((construct == null) 
                        || (construct.Setting == null)))
            {
                this.visible = false;
                return;
            }
            ConstructSetting setting = construct.Setting;
            // If this is the same object as the last render, the texts and lists stay as they are.
            // Changed data on that construct is therefore not redrawn until a different construct
            // is rendered in between.
            if (ReferenceEquals(this.oldConstruct, this.Construct))
            {
                return;
            }
            // Turrets show the full localized name, plus the short name in the index text. Other
            // constructs show their title and hide the index text.
            if (setting.IsTurret)
            {
                this.SetName(setting.TurretSetting.GetLocalFullName());
                this.m_Text_TurretIndex.visible = true;
                this.m_Text_TurretIndex.text = setting.TurretSetting.GetLocalShortName();
            }
            else
            {
                this.SetName(setting.GetTitle());
                this.m_Text_TurretIndex.visible = false;
            }
            Vector3Int size = setting.GetCoveredSize();
            // Example: a covered size of (2, 1, 3) is passed as the string 2x1x3.
            this.SetSize(string.Format("{0}x{1}x{2}", size.x, size.y, size.z));
            if (construct.Setting.IsTurret)
            {
                this.SetTurret(construct.Turret);
            }
            else
            {
                m_C_BuildingMessage_Construct.SetConstruct(construct.Setting);
            }
            // Recorded only after a full render, so the early returns above leave the previous
            // value in place.
            this.oldConstruct = this.Construct;
        }
        
        /// <summary>
        /// Rebuilds the turret list from the pool in this order: a mods prefix only when the turret
        /// has mods, then base attributes, then traits. The range child is updated separately.
        /// </summary>
        public void SetTurret(Turret turret)
        {
            this.m_List_Turret.RemoveChildrenToPool();
            float prefixHeight = 0;
            if ((!turret.Mods.IsNullOrEmpty()))
            {
                UI_C_BuildingMessage_Turret_Prefix cBuildingMessageTurretPrefix = (UI_C_BuildingMessage_Turret_Prefix)this.m_List_Turret.AddItemFromPool("ui://rkteh6xhshzob2mm");
                cBuildingMessageTurretPrefix.SetPrefix(turret, true);
                prefixHeight = cBuildingMessageTurretPrefix.height;
            }
            UI_C_BuildingMessage_Turret_BaseMessage_New cBuildingMessageTurretBaseMessageNew = (UI_C_BuildingMessage_Turret_BaseMessage_New)this.m_List_Turret.AddItemFromPool("ui://rkteh6xhkzceb2mq");
            cBuildingMessageTurretBaseMessageNew.SetBasicAttribute(turret);
            UI_C_BuildingMessage_Turret_Character cBuildingMessageTurretCharacter = (UI_C_BuildingMessage_Turret_Character)this.m_List_Turret.AddItemFromPool("ui://rkteh6xhshzob2ml");
            cBuildingMessageTurretCharacter.SetTrait(turret);
            this.m_C_Range.SetDetail(turret);
            float baseMessageTurretHeight = cBuildingMessageTurretBaseMessageNew.height;
            // Grows the trait list so the three sections fill at least 450 in height. Example: a
            // prefix of 100 and a base of 200 leave 150, so a trait list of 120 is raised to 150
            // while one of 180 is left alone. With no mods, the prefix counts as 0.
            if ((cBuildingMessageTurretCharacter.m_List_Character.height < (450 
                            - (prefixHeight + baseMessageTurretHeight))))
            {
                cBuildingMessageTurretCharacter.m_List_Character.height = (450 
                        - (prefixHeight + baseMessageTurretHeight));
            }
        }
        
        /// <summary>
        /// Uses the same layout rule as SetTurret, with the recipe block in place of the mods
        /// prefix. Attributes and traits come from the current construct's turret, not from the
        /// recipe.
        /// </summary>
        public void SetRecipe(RecipeSetting setting)
        {
            Turret addTurret = this.Construct.Turret;
            this.m_List_Recipe.RemoveChildrenToPool();
            UI_C_BuildingMessage_Recipe cBuildingMessageRecipeItem = (UI_C_BuildingMessage_Recipe)this.m_List_Recipe.AddItemFromPool("ui://rkteh6xhkzceb2mo");
            cBuildingMessageRecipeItem.SetRecipe(setting);
            UI_C_BuildingMessage_Turret_BaseMessage_New cBuildingMessageTurretBaseMessageNew = (UI_C_BuildingMessage_Turret_BaseMessage_New)this.m_List_Recipe.AddItemFromPool("ui://rkteh6xhkzceb2mq");
            cBuildingMessageTurretBaseMessageNew.SetBasicAttribute(addTurret);
            UI_C_BuildingMessage_Turret_Character cBuildingMessageTurretCharacter = (UI_C_BuildingMessage_Turret_Character)this.m_List_Recipe.AddItemFromPool("ui://rkteh6xhshzob2ml");
            cBuildingMessageTurretCharacter.SetTrait(addTurret);
            float recipeHeight = cBuildingMessageRecipeItem.height;
            float baseMessageTurretHeight = cBuildingMessageTurretBaseMessageNew.height;
            // Example: a recipe block of 120 and a base of 200 require a trait list of at least
            // 130.
            if ((cBuildingMessageTurretCharacter.m_List_Character.height < (450 
                            - (recipeHeight + baseMessageTurretHeight))))
            {
                cBuildingMessageTurretCharacter.m_List_Character.height = (450 
                        - (recipeHeight + baseMessageTurretHeight));
            }
        }
        
        /// <summary>
        /// Moves the equipment add and remove subscriptions from the old turret to the new one;
        /// either may be null. Passing the same turret twice leaves the subscriptions untouched, so
        /// none are doubled.
        /// </summary>
        public void OnTurretChange(Turret oldTurret, Turret newTurret)
        {
            if (ReferenceEquals(oldTurret, newTurret))
            {
                return;
            }
            if ((oldTurret != null))
            {
                oldTurret.onEquipmentAdd -= OnEquipmentAdd;
                oldTurret.onEquipmentRemoved -= OnEquipmentRemove;
            }
            if ((newTurret != null))
            {
                newTurret.onEquipmentAdd += OnEquipmentAdd;
                newTurret.onEquipmentRemoved += OnEquipmentRemove;
            }
        }
        
        private void OnEquipmentAdd(Equipment equipment)
        {
        }
        
        private void OnEquipmentRemove(Equipment equipment)
        {
        }
        
        public void SetConstruct(Construct newConstruct)
        {
            Construct oldConstruct = this.Construct;
            // Passing the current construct again returns early, so the turret subscriptions and
            // the icon are not reapplied.
            if (ReferenceEquals(oldConstruct, newConstruct))
            {
                return;
            }
            // The old turret comes from the construct captured before the Id changes. The Id must
            // be set before UpdateUI, which reads it through the Construct property.
            this.OnTurretChange(oldConstruct?.Turret, newConstruct?.Turret);
            this.SetIcon(newConstruct?.Setting.Icon);
            this.m_constructId = newConstruct == null ? Guid.Empty : newConstruct.Id;
            this.UpdateUI();
        }
        
        private void SetName(string name)
        {
            this.m_Text_TowerName.text = name;
        }
        
        private void SetSize(string size)
        {
            // Fills the text field's size variable and flushes it, so the template shows the new
            // value.
            this.m_Text_Size.SetVar("size", size).FlushVars();
        }
        
        private void SetIcon(Texture2D texture)
        {
            // ResourceManager converts the texture to a loader URL, which the nested icon
            // component's loader then shows.
            this.m_Loader_TowerIcon.m_Loader_TowerIcon.url = ResourceManager.Inst.GetTextureUrl(texture);
        }
        
        /// <summary>
        /// Four rank constants, from Select at 1 up to RollOver_UIRecipe at 4, with the higher
        /// numbers held by the roll-over sources.
        /// </summary>
        public class Priorities
        {
            
            public const int Select = 1;
            
            public const int RollOver_Grid = 2;
            
            public const int RollOver_UIInventory = 3;
            
            public const int RollOver_UIRecipe = 4;
        }
    }
}
