/*
 * Binds a tip component with one text field and two transitions, NotPlaced and Placed, for callers
 * to play; it has no behaviour of its own.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Tip : GComponent
    {
        public GTextField m_n14;
        public Transition m_NotPlaced;
        public Transition m_Placed;
        public const string URL = "ui://rkteh6xhtmr312i";

        public static UI_C_Tip CreateInstance()
        {
            return (UI_C_Tip) UIPackage.CreateObject("PelreroBattleUI", "C_Tip");
        }

        /// <summary>
        /// The index order must match the package layout.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n14 = (GTextField) base.GetChildAt(0);
            this.m_NotPlaced = base.GetTransitionAt(0);
            this.m_Placed = base.GetTransitionAt(1);
        }
    }
}
