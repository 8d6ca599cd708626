/*
 * Fills a handbook panel with one construct's details. SetAll_MapObject writes the localized name,
 * loads the icon texture through ResourceManager, and rebuilds the description list from pooled
 * effect items. ConstructFromXML must run before this, because it binds the child fields by index.
 * Show and Hide only flip visibility.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;

namespace PelreroUI
{
    public class UI_C_HandBook_Recipe_MapObjectMessage : GComponent
    {
        public Controller m_State;
        public GImage m_n65;
        public GGraph m_Img_Line3;
        public GTextField m_Text_TowerName;
        public GGraph m_Size;
        public UI_C_BuildingMessage_Loader_Icon m_Loader_TowerIcon;
        public GImage m_n71;
        public GList m_List_Desc;
        public Transition m_Init;
        public const string URL = "ui://jsuuai76jw67zb2xh";

        public static UI_C_HandBook_Recipe_MapObjectMessage CreateInstance()
        {
            return (UI_C_HandBook_Recipe_MapObjectMessage)UIPackage.CreateObject("PelreroUI", "C_HandBook_Recipe_MapObjectMessage");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children are bound by position, so each index must match the child order in the
            // package; a child of a different type at that index makes the cast throw.
            m_State = GetControllerAt(0);
            m_n65 = (GImage)GetChildAt(0);
            m_Img_Line3 = (GGraph)GetChildAt(1);
            m_Text_TowerName = (GTextField)GetChildAt(2);
            m_Size = (GGraph)GetChildAt(3);
            m_Loader_TowerIcon = (UI_C_BuildingMessage_Loader_Icon)GetChildAt(4);
            m_n71 = (GImage)GetChildAt(5);
            m_List_Desc = (GList)GetChildAt(6);
            m_Init = GetTransitionAt(0);
        }

        public void Show()
        {
            this.visible = true;
        }

        public void Hide()
        {
            this.visible = false;
        }

        public void SetAll_MapObject(ConstructSetting setting)
        {
            m_Text_TowerName.text = setting.GetLocalName();

            {
                m_Loader_TowerIcon.m_Loader_TowerIcon.url = ResourceManager.Inst.GetTextureUrl(setting.Icon);
            }

            {
                var effects = setting.GetLocalEffect();

                // The previous items go back to the pool before new ones are added, so repeated
                // calls do not stack entries from earlier settings.
                m_List_Desc.RemoveChildrenToPool();
                foreach (var (tip, effect) in effects)
                {
                    var item = m_List_Desc.AddItemFromPool("ui://jsuuai76wkuk12j") as UI_C_Equipment_Effect;
                    item.m_Text_Tip.text = LocalizationHelper.DescriptionTypeToString(tip);
                    item.m_Text_Equipment_Effect.text = effect;
                    // Every effect line gets the current rotate-construct shortcut for its val
                    // variable, so the text follows the player's key setting at the time of the
                    // call.
                    item.m_Text_Equipment_Effect.SetVar("val", BattleShortcutSetting.ToStr(Main.Game.Data.systemSetting.setting.rotateConstruct)).FlushVars();//快捷键变化处
                }
            }
        }
    }
}
