/*
 * One row of the equipment detail list, holding a description text and a tag naming its type. The
 * detail panel takes these rows from the pool and fills them in; the children are bound by index,
 * so the layout order matters.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;
    using Utility;
    using Pelrero;
    using Pelrero.EquipmentSystem;

    public class UI_C_EquipMessage_Description : GComponent
    {
        public GTextField m_Text_Description;
        public GTextField m_Text_Tip;
        public const string URL = "ui://rkteh6xhs425zz";

        public static UI_C_EquipMessage_Description CreateInstance()
        {
            return (UI_C_EquipMessage_Description)UIPackage.CreateObject("PelreroBattleUI", "C_EquipMessage_Description");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_Text_Description = (GTextField)GetChildAt(0);
            m_Text_Tip = (GTextField)GetChildAt(1);
        }
    }
}
