/*
 * Binds a one-image component and its Show transition to fields, so a caller can play m_Show on
 * the instance CreateInstance returns.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_04_ShowGround : GComponent
    {
        public GImage m_n31;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhnxrvk9";

        public static UI_C_Elite_04_ShowGround CreateInstance()
        {
            return (UI_C_Elite_04_ShowGround)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_04_ShowGround");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Both reads use index 0, one for the only child and one for the only transition.
            m_n31 = (GImage)GetChildAt(0);
            m_Show = GetTransitionAt(0);
        }
    }
}
