/*
 * Binds four images and the open and close transitions of the package item
 * C_BossHp_Elite_08_Level_1F, a floor piece whose structure matches the 2F and 3F classes.
 */
using UnityEngine;
using FairyGUI;

namespace PelreroBattleUI
{
    public class UI_C_BossHp_Elite_08_Level_1F : GComponent
    {
        public GImage m_n24;
        public GImage m_n25;
        public GImage m_n27;
        public GImage m_n26;
        public Transition m_Open;
        public Transition m_Close;
        public const string URL = "ui://rkteh6xhk581hu";

        public static UI_C_BossHp_Elite_08_Level_1F CreateInstance()
        {
            // The cast succeeds only if this class is registered as the extension for that package
            // item; otherwise the object has another type.
            return (UI_C_BossHp_Elite_08_Level_1F)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Elite_08_Level_1F");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base call creates the children first; the four images and two transitions are
            // then read by their index in the component.
            base.ConstructFromXML(xml);
            m_n24 = (GImage)GetChildAt(0);
            m_n25 = (GImage)GetChildAt(1);
            m_n27 = (GImage)GetChildAt(2);
            m_n26 = (GImage)GetChildAt(3);
            m_Open = GetTransitionAt(0);
            m_Close = GetTransitionAt(1);
        }
    }
}
