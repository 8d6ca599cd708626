/*
 * Binds the small icon holder inside a level effect row: a graph and a loader, read by index after
 * the base construction. UpdateUILevelList sets the loader's url to the effect's texture URL.
 */
using FairyGUI;

namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;

    public class UI_C_FragmentItem_LevelEffect_Icon : GComponent
    {
        public GGraph m_n95;
        public GLoader m_n94;
        public const string URL = "ui://rkteh6xh8r1lb2m5";

        public static UI_C_FragmentItem_LevelEffect_Icon CreateInstance()
        {
            return (UI_C_FragmentItem_LevelEffect_Icon)UIPackage.CreateObject("PelreroBattleUI", "C_FragmentItem_LevelEffect_Icon");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n95 = (GGraph)GetChildAt(0);
            m_n94 = (GLoader)GetChildAt(1);
        }
    }
}
