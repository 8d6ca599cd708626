/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

using FairyGUI;
using FairyGUI.Utils;
using Pelrero;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public partial class UI_C_Recilpe_Tip : GComponent
    {
        /// <summary>
        /// Bound by child index: graphs at 0 and 1, text field at 2.
        /// </summary>
        public GGraph m_n2;
        public GGraph m_n3;
        public GTextField m_n4;
        public const string URL = "ui://rkteh6xhtmr3127";

        public static UI_C_Recilpe_Tip CreateInstance()
        {
            // The cast assumes the package maps the C_Recilpe_Tip entry to this class.
            return (UI_C_Recilpe_Tip)UIPackage.CreateObject("PelreroBattleUI", "C_Recilpe_Tip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n2 = (GGraph)GetChildAt(0);
            m_n3 = (GGraph)GetChildAt(1);
            m_n4 = (GTextField)GetChildAt(2);
        }
    }
}
