/*
 * Binds a coin display of three images, one text field and four transitions, taken by position
 * once the base class builds them. It has no logic, so callers set m_Text_CurVariableCoin and play
 * transitions through the public fields.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
    public partial class UI_C_Level_CurVariableCoin : GComponent
    {
        public GImage m_n52;
        public GImage m_n50;
        public GImage m_n49;
        public GTextField m_Text_CurVariableCoin;
        public Transition m_C;
        public Transition m_D;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://jsuuai76taazb2r4";

        public static UI_C_Level_CurVariableCoin CreateInstance()
        {
            return (UI_C_Level_CurVariableCoin)UIPackage.CreateObject("PelreroUI", "C_Level_CurVariableCoin");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The explicit casts throw if the package's child order or types change.
            base.ConstructFromXML(xml);

            m_n52 = (GImage)GetChildAt(0);
            m_n50 = (GImage)GetChildAt(1);
            m_n49 = (GImage)GetChildAt(2);
            m_Text_CurVariableCoin = (GTextField)GetChildAt(3);
            m_C = GetTransitionAt(0);
            m_D = GetTransitionAt(1);
            m_Show = GetTransitionAt(2);
            m_Hide = GetTransitionAt(3);
        }
    }
}
