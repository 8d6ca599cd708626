/*
 * Builds the handbook's main screen from the PelreroUI package and binds its parts by position.
 * ConstructFromXML stores one controller, fourteen children (seven content panels followed by
 * seven tab buttons) and sixteen show/hide transitions. ConstructFromResource then calls Init,
 * which gives every tab button the shared click sound. Reload later rebuilds the content of all
 * seven panels, one after another.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public class UI_HandBook_MainUI : GComponent
    {
        /// <summary>
        /// Controller 0 of the component, the only controller this class reads.
        /// </summary>
        public Controller m_State;
        public UI_HandBook_Enemy m_C_Enemy;
        public UI_HandBook_PlugIn m_C_Plugin;
        public UI_HandBook_Building m_C_Recipe;
        public UI_HandBook_Equip m_C_Equip;
        public UI_HandBook_Level m_C_LevelEffect;
        public UI_Btn_MainPage_Upgrade m_C_Upgrade;
        public UI_Btn_MainPage_Achievement m_C_Achievement;
        public UI_Btn_HandBook_Achievement m_Btn_Acievement;
        public UI_Btn_HandBook_LevelEffect m_Btn_LevelEffect;
        public UI_Btn_HandBook_Enemy m_Btn_Enemy;
        public UI_Btn_HandBook_Equip m_Btn_Equip;
        public UI_Btn_HandBook_Plugin m_Btn_Plugin;
        public UI_Btn_HandBook_Recipe m_Btn_Recipe;
        public UI_Btn_HandBook_Upgrade m_Btn_Upgrade;
        public Transition m_Hide;
        public Transition m_Show;
        public Transition m_Achievement_Show;
        public Transition m_Achievement_Hide;
        public Transition m_Upgrade_Show;
        public Transition m_Upgrade_Hide;
        public Transition m_Recipe_Show;
        public Transition m_Recipe_Hide;
        public Transition m_Equip_Show;
        public Transition m_Equip_Hide;
        public Transition m_LevelEffect_Show;
        public Transition m_LevelEffect_Hide;
        public Transition m_Enemy_Show;
        public Transition m_Enemy_Hide;
        public Transition m_Plugin_Show;
        public Transition m_Plugin_Hide;
        /// <summary>
        /// Package resource URL for this component.
        /// </summary>
        public const string URL = "ui://jsuuai76k6p14q";

        /// <summary>
        /// UIPackage builds the object registered for HandBook_MainUI in the PelreroUI package. The
        /// explicit cast throws InvalidCastException if that object is another class, and passes
        /// null through unchanged.
        /// </summary>
        public static UI_HandBook_MainUI CreateInstance()
        {
            return (UI_HandBook_MainUI)UIPackage.CreateObject("PelreroUI", "HandBook_MainUI");
        }

        public  override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            // Children are taken by position, not by name, so indices 0 to 13 must match the
            // package layout. If an element is inserted or reordered, these casts throw or bind
            // the wrong widget.
            m_C_Enemy = (UI_HandBook_Enemy)GetChildAt(0);
            m_C_Plugin = (UI_HandBook_PlugIn)GetChildAt(1);
            m_C_Recipe = (UI_HandBook_Building)GetChildAt(2);
            m_C_Equip = (UI_HandBook_Equip)GetChildAt(3);
            m_C_LevelEffect = (UI_HandBook_Level)GetChildAt(4);
            // Children 5 and 6 use button classes, but Reload treats them as panels like the other
            // five.
            m_C_Upgrade = (UI_Btn_MainPage_Upgrade)GetChildAt(5);
            m_C_Achievement = (UI_Btn_MainPage_Achievement)GetChildAt(6);
            m_Btn_Acievement = (UI_Btn_HandBook_Achievement)GetChildAt(7);
            m_Btn_LevelEffect = (UI_Btn_HandBook_LevelEffect)GetChildAt(8);
            m_Btn_Enemy = (UI_Btn_HandBook_Enemy)GetChildAt(9);
            m_Btn_Equip = (UI_Btn_HandBook_Equip)GetChildAt(10);
            m_Btn_Plugin = (UI_Btn_HandBook_Plugin)GetChildAt(11);
            m_Btn_Recipe = (UI_Btn_HandBook_Recipe)GetChildAt(12);
            m_Btn_Upgrade = (UI_Btn_HandBook_Upgrade)GetChildAt(13);
            // Transitions 0 to 15 come in pairs: the whole screen first, then one show/hide pair
            // per section.
            m_Hide = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
            m_Achievement_Show = GetTransitionAt(2);
            m_Achievement_Hide = GetTransitionAt(3);
            m_Upgrade_Show = GetTransitionAt(4);
            m_Upgrade_Hide = GetTransitionAt(5);
            m_Recipe_Show = GetTransitionAt(6);
            m_Recipe_Hide = GetTransitionAt(7);
            m_Equip_Show = GetTransitionAt(8);
            m_Equip_Hide = GetTransitionAt(9);
            m_LevelEffect_Show = GetTransitionAt(10);
            m_LevelEffect_Hide = GetTransitionAt(11);
            m_Enemy_Show = GetTransitionAt(12);
            m_Enemy_Hide = GetTransitionAt(13);
            m_Plugin_Show = GetTransitionAt(14);
            m_Plugin_Hide = GetTransitionAt(15);
        }
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            // Init runs only after the base construction, because it uses the button fields that
            // ConstructFromXML assigns.
            Init();
        }
        /// <summary>
        /// Each handler only plays the "OnClickOthers" sound through UICenter.PlaySE. Because
        /// onClick.Add appends, calling Init a second time makes each click play the sound twice.
        /// </summary>
        public void Init()
        {
            m_Btn_Acievement.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
            });
            m_Btn_Upgrade.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
            });
            m_Btn_Recipe.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
            });
            m_Btn_Equip.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
            });
            m_Btn_LevelEffect.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
            });
            m_Btn_Enemy.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
            });
            m_Btn_Plugin.onClick.Add(() =>
            {
                UICenter.PlaySE("OnClickOthers");
            });
        }
        /// <summary>
        /// Refreshes the panels in a fixed order: achievement, upgrade, recipe, equip, level
        /// effect, enemy, plugin. If one Reload throws, the panels after it are not refreshed.
        /// </summary>
        public void Reload()
        {
            Debug.Log("Reload Handbook");
            m_C_Achievement.Reload();
            m_C_Upgrade.Reload();
            m_C_Recipe.Reload();
            m_C_Equip.Reload();
            m_C_LevelEffect.Reload();
            m_C_Enemy.Reload();
            m_C_Plugin.Reload();
        }
        private GObject m_SelectedPage;
    }
}
