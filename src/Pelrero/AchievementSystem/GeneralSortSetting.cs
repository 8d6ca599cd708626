/*
 * Holds the singleton lists of achievement, recipe and construct setting objects and turns each
 * list into a read-only collection of settings once on init.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Utility;
using Utility.SettingSystem;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;

namespace Pelrero.AchievementSystem
{
    public class GeneralSlotSettingObject : SingletonSettingObject<GeneralSortSetting>
    {
        public List<AchievementSettingObject> achievementSettingObjects;
        public List<RecipeSettingObject> recipeSettingObjects;
        public List<ConstructSettingObject> constructSettingObjects;
    }

    public class GeneralSortSetting : SingletonSetting<GeneralSlotSettingObject>
    {
        public ReadOnlyCollection<AchievementSetting> AchievementSettings { get; private set; }
        public ReadOnlyCollection<RecipeSetting> RecipeSettings { get; private set; }
        public ReadOnlyCollection<ConstructSetting> ConstructSettings { get; private set; }
        

        protected override void OnInit()
        {
            base.OnInit();
            // All three collections are assigned here, so they stay null until OnInit has run.
            AchievementSettings =  SettingUtility.TakeSettings<AchievementSetting>(SettingObject.achievementSettingObjects).ToReadOnly();
            RecipeSettings =  SettingUtility.TakeSettings<RecipeSetting>(SettingObject.recipeSettingObjects).ToReadOnly();
            ConstructSettings =  SettingUtility.TakeSettings<ConstructSetting>(SettingObject.constructSettingObjects).ToReadOnly();
        }
    }
}
