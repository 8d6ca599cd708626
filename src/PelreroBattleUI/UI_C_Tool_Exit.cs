/*
 * Binds a component built from several images, a nested UI_C_Elite_07_Door and a text field, with
 * Open and Show transitions for callers to play; it has no logic of its own.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Tool_Exit : GComponent
    {
        public GImage m_n11;
        public GImage m_n7;
        public GImage m_n6;
        public UI_C_Elite_07_Door m_n12;
        public GImage m_n4;
        public GTextField m_n14;
        public Transition m_Open;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhm6cnhg";

        public static UI_C_Tool_Exit CreateInstance()
        {
            return (UI_C_Tool_Exit) UIPackage.CreateObject("PelreroBattleUI", "C_Tool_Exit");
        }

        /// <summary>
        /// Fields are bound by child index, so the door component must stay at index 3 and the text
        /// field at index 5 for these casts to succeed.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n11 = (GImage) base.GetChildAt(0);
            this.m_n7 = (GImage) base.GetChildAt(1);
            this.m_n6 = (GImage) base.GetChildAt(2);
            this.m_n12 = (UI_C_Elite_07_Door) base.GetChildAt(3);
            this.m_n4 = (GImage) base.GetChildAt(4);
            this.m_n14 = (GTextField) base.GetChildAt(5);
            this.m_Open = base.GetTransitionAt(0);
            this.m_Show = base.GetTransitionAt(1);
        }
    }
}
