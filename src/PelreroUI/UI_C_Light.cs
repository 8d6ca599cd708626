/*
 * Wraps the C_Light component, binding its three graph children and its Show transition by
 * position once the base class has built them from XML. CreateInstance builds the component from
 * the PelreroUI package and casts it to this class.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public class UI_C_Light : GComponent
    {
        public GGraph m_Img_Light;
        public GGraph m_n30;
        public GGraph m_Img_Over;
        public Transition m_Show;
        public const string URL = "ui://jsuuai76grwub2j9";

        public static UI_C_Light CreateInstance()
        {
            return (UI_C_Light)UIPackage.CreateObject("PelreroUI", "C_Light");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Img_Light = (GGraph)GetChildAt(0);
            m_n30 = (GGraph)GetChildAt(1);
            m_Img_Over = (GGraph)GetChildAt(2);
            m_Show = GetTransitionAt(0);
        }
    }
}
