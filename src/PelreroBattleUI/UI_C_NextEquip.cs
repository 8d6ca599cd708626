using FairyGUI;
using UnityEngine;

/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

namespace PelreroBattleUI
{
    public class UI_C_NextEquip : GComponent
    {
        public GLoader m_Loader_Equip;
        /// <summary>
        /// Same component as the package/name pair in CreateInstance.
        /// </summary>
        public const string URL = "ui://rkteh6xhago42c";

        public static UI_C_NextEquip CreateInstance()
        {
            return (UI_C_NextEquip)UIPackage.CreateObject("PelreroBattleUI", "C_NextEquip");
        }

        /// <summary>
        /// Index 0 must be a loader; any other child type makes the cast throw.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_Loader_Equip = (GLoader)GetChildAt(0);
        }
    }
}
