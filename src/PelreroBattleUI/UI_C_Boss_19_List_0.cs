/*
 * Wraps a component whose only bound child is the GList at index 0. After the base builds the
 * component, ConstructFromXML stores that list in m_List_Monsters so callers can fill or read it
 * directly.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;

    public class UI_C_Boss_19_List_0 : FairyGUI.GComponent
    {
        public FairyGUI.GList m_List_Monsters;
        public const string URL = "ui://rkteh6xhnxrvv3";

        public static UI_C_Boss_19_List_0 CreateInstance()
        {
            return ((UI_C_Boss_19_List_0)(UIPackage.CreateObject("PelreroBattleUI", "C_Boss_19_List_0")));
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_List_Monsters = ((FairyGUI.GList)(base.GetChildAt(0)));
        }
    }
}
