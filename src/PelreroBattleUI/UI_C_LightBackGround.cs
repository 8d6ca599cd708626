/*
 * Binds a FairyGUI component from the PelreroBattleUI package: CreateInstance has the package
 * build it by package and component name, and ConstructFromXML caches its first child image and
 * first transition once the base class has built the children.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_LightBackGround : GComponent
    {
        public GImage m_Tip_1;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhreih13e";

        public static UI_C_LightBackGround CreateInstance()
        {
            return (UI_C_LightBackGround)UIPackage.CreateObject("PelreroBattleUI", "C_LightBackGround");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Tip_1 = (GImage)GetChildAt(0);
            m_Show = GetTransitionAt(0);
        }
    }
}
