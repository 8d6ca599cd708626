/*
 * A button cell for one achievement in a list, whose m_Achievement controller selects a locked,
 * revealed or unlocked look. SetAll stores the setting and then calls ShowIsUnlock and SetIcon.
 * Both read that stored setting, so calling them before SetAll fails on a null m_setting.
 * ShowIsUnlock chooses the look from the setting's show type and the game's unlock state, and
 * SetIcon loads the icon into the nested loader.
 */
using FairyGUI;
using FairyGUI.Utils;

#pragma warning disable 1591

namespace PelreroUI
{
    public class UI_C_Achievement_Item : GButton
    {
        public Controller m_Achievement;
        public Controller m_button;
        
        public GGraph m_Img_Touch;
        public UI_C_Achievement_Item_Mod m_C_Item;
        public Transition m_Lock;
        public Transition m_Reveal;
        public Transition m_Unlock;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public const string URL = "ui://jsuuai76ffmz14u";

        public static UI_C_Achievement_Item CreateInstance()
        {
            return (UI_C_Achievement_Item)UIPackage.CreateObject("PelreroUI", "C_Achievement_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Achievement = GetControllerAt(0);
            m_button = GetControllerAt(1);
            m_Img_Touch = (GGraph)GetChildAt(0);
            m_C_Item = (UI_C_Achievement_Item_Mod)GetChildAt(1);
            m_Lock = GetTransitionAt(0);
            m_Reveal = GetTransitionAt(1);
            m_Unlock = GetTransitionAt(2);
            m_UpToOver = GetTransitionAt(3);
            m_OverToUp = GetTransitionAt(4);
            m_OverToDown = GetTransitionAt(5);
            m_DownToOver = GetTransitionAt(6);
            m_DownToUp = GetTransitionAt(7);
        }

        Pelrero.Gameplay.Game Game => Main.Game;
        /// <summary>
        /// Must be the first call on a cell, because the other public methods read m_setting.
        /// </summary>
        public void SetAll(Pelrero.AchievementSystem.AchievementSetting setting)
        {
            m_setting = setting;
            UnityEngine.Debug.Log(setting.GetLocalName() + ":" + Game.Achievements.IsUnlocked(setting.Key));

            ShowIsUnlock();
            SetIcon();
        }

        public void ShowIsUnlock()
        {
            var key = m_setting.Key;
            // Defaults to locked, which is also the result for any show type not handled below.
            int index = Index_Lock;
            switch (m_setting.ShowType)
            {
                case Pelrero.AchievementSystem.AchievementShowTypes.AlwaysShow:
                    index = Index_Reveal;
                    // Each branch clears the button's sound, so clicking the cell plays no sound
                    // in any state.
                    sound = null;
                    break;
                case Pelrero.AchievementSystem.AchievementShowTypes.AlwaysHide:
                    index = Index_Lock;
                    sound = null;
                    break;
                // Revealed only once the precondition achievement is unlocked; for example, if A's
                // precondition is B and B is still locked, A stays at Index_Lock.
                case Pelrero.AchievementSystem.AchievementShowTypes.Preconditions:
                    var precondition = m_setting.Precondition;
                    if (Game.Achievements.IsUnlocked(precondition.Key))
                    {
                        index = Index_Reveal;
                        sound = null;
                    }
                    else
                    {
                        index = Index_Lock;
                        sound = null;
                    }
                    break;
            }

            // Unlocking overrides the show type: an unlocked achievement uses Index_Unlock whether
            // or not its reward was taken, so even an AlwaysHide achievement shows once earned.
            if (Game.Achievements.IsUnlocked(key) && !Game.Achievements.Data.IsRewarded(key))
            {
                index = Index_Unlock;
            }
            else if (Game.Achievements.IsUnlocked(key) && Game.Achievements.Data.IsRewarded(key))
            {
                index = Index_Unlock;
            }
            m_Achievement.SetSelectedIndex(index);
        }

        public void SetIcon()
        {
            m_C_Item.m_Loader_Achievement.m_Loader_Achievement.url = Pelrero.ResourceManager.Inst.GetTextureUrl(m_setting.Icon);
        }

        /// <summary>
        /// Page indices of the m_Achievement controller; they must match the page order of that
        /// controller in the package.
        /// </summary>
        private const int Index_Lock = 0;
        private const int Index_Reveal = 1;
        private const int Index_Unlock = 2;
        private Pelrero.AchievementSystem.AchievementSetting m_setting;
    }
}
