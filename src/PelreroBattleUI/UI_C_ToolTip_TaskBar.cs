/*
 * Binds the task bar tooltip: a background graph, a title text field and a body text field, plus a
 * state controller that UI_C_TaskBar sets to 0 while no hover has been timed and to 1 once the
 * tooltip should appear.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_ToolTip_TaskBar : GComponent
    {
        public Controller m_State;
        public GGraph m_n13;
        public GTextField m_Text_ToolTip_Title;
        public GTextField m_Text_ToolTip;
        public Transition m_Show;
        public Transition m_Hide;
        public const string URL = "ui://rkteh6xhdv9tb2od";

        public static UI_C_ToolTip_TaskBar CreateInstance()
        {
            return (UI_C_ToolTip_TaskBar) UIPackage.CreateObject("PelreroBattleUI", "C_ToolTip_TaskBar");
        }

        /// <summary>
        /// Child and transition indices must follow the package order.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_State = base.GetControllerAt(0);
            this.m_n13 = (GGraph) base.GetChildAt(0);
            this.m_Text_ToolTip_Title = (GTextField) base.GetChildAt(1);
            this.m_Text_ToolTip = (GTextField) base.GetChildAt(2);
            this.m_Show = base.GetTransitionAt(0);
            this.m_Hide = base.GetTransitionAt(1);
        }
    }
}
