/*
 * Holds a single text field for a line of bullet-effect text.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_TurretItem_BulletEffect : GComponent
    {
        public GTextField m_Text_BulletMessage;
        public const string URL = "ui://rkteh6xhago423";

        public static UI_C_TurretItem_BulletEffect CreateInstance()
        {
            return (UI_C_TurretItem_BulletEffect)UIPackage.CreateObject("PelreroBattleUI", "C_TurretItem_BulletEffect");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The only child, read at index 0.
            m_Text_BulletMessage = (GTextField)GetChildAt(0);
        }
    }
}
