/*
 * Binds a four-image component and its Move and Show transitions to fields once FairyGUI builds it
 * from the PelreroBattleUI package.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_Elite_04_BackGround : GComponent
    {
        public GImage m_n20;
        public GImage m_n21;
        public GImage m_n22;
        public GImage m_n23;
        public Transition m_Move;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhq319dc";

        /// <summary>
        /// The cast only succeeds if this class is registered as the extension for the
        /// C_Elite_04_BackGround item; otherwise CreateObject yields a plain GComponent and the
        /// cast throws.
        /// </summary>
        public static UI_C_Elite_04_BackGround CreateInstance()
        {
            return (UI_C_Elite_04_BackGround)UIPackage.CreateObject("PelreroBattleUI", "C_Elite_04_BackGround");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n20 = (GImage)GetChildAt(0);
            m_n21 = (GImage)GetChildAt(1);
            m_n22 = (GImage)GetChildAt(2);
            m_n23 = (GImage)GetChildAt(3);
            // Move is transition 0 and Show transition 1, the same order the two pole components
            // use.
            m_Move = GetTransitionAt(0);
            m_Show = GetTransitionAt(1);
        }
    }
}
