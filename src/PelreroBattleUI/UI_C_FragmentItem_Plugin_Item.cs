/*
 * Binds a single plugin entry inside a wave group: two controllers, the name fields and
 * transitions for hover, lock, unlock and unselected states. The panel picks its m_Type page and,
 * for reached waves, calls SetName, while the group's hover handlers play m_UpToOver and
 * m_OverToUp on it.
 */
using FairyGUI;

namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    using Pelrero.Gameplay;

    public class UI_C_FragmentItem_Plugin_Item : GComponent
    {
        public Controller m_State;
        /// <summary>
        /// The panel sets page 1 on every new entry, then in a reached wave page 0 for plugins that
        /// go into the hover settings and page 2 for the others.
        /// </summary>
        public Controller m_Type;
        public GGraph m_n57;
        public GGraph m_n60;
        public GTextField m_Text_Name;
        public GTextField m_Text_Name_Lock;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_Lock;
        public Transition m_UnLock;
        public Transition m_UnSelected;
        public const string URL = "ui://rkteh6xhmxsp132";

        public static UI_C_FragmentItem_Plugin_Item CreateInstance()
        {
            return (UI_C_FragmentItem_Plugin_Item)UIPackage.CreateObject("PelreroBattleUI", "C_FragmentItem_Plugin_Item");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_Type = GetControllerAt(1);
            m_n57 = (GGraph)GetChildAt(0);
            m_n60 = (GGraph)GetChildAt(1);
            m_Text_Name = (GTextField)GetChildAt(2);
            m_Text_Name_Lock = (GTextField)GetChildAt(3);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_Lock = GetTransitionAt(2);
            m_UnLock = GetTransitionAt(3);
            m_UnSelected = GetTransitionAt(4);
        }

        public void SetName(SystemPluginSetting setting)
        {
            this.m_Text_Name.text = setting.GetLocalName();
        }
    }
}
