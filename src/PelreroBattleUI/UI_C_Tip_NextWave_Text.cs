/*
 * Binds the next-wave tip: a state controller, a tooltip text field, several images and a graph,
 * plus four transitions named Core, Spawner, Passageway and Plugin. It has no logic of its own;
 * callers set the text and state and play a transition through these fields.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Tip_NextWave_Text : GComponent
    {
        public Controller m_State;
        public GTextField m_Text_ToolTip;
        public GImage m_n37;
        public GImage m_n41;
        public GImage m_n38;
        public GImage m_n39;
        public GGraph m_n40;
        public GImage m_n42;
        public GImage m_n43;
        public Transition m_Core;
        public Transition m_Spawner;
        public Transition m_Passageway;
        public Transition m_Plugin;
        public const string URL = "ui://rkteh6xhgs1kb22d";

        public static UI_C_Tip_NextWave_Text CreateInstance()
        {
            return (UI_C_Tip_NextWave_Text) UIPackage.CreateObject("PelreroBattleUI", "C_Tip_NextWave_Text");
        }

        /// <summary>
        /// Each field is taken by child or transition index, so reordering package items makes
        /// these casts throw InvalidCastException, or silently binds the wrong transition.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_State = base.GetControllerAt(0);
            this.m_Text_ToolTip = (GTextField) base.GetChildAt(0);
            this.m_n37 = (GImage) base.GetChildAt(1);
            this.m_n41 = (GImage) base.GetChildAt(2);
            this.m_n38 = (GImage) base.GetChildAt(3);
            this.m_n39 = (GImage) base.GetChildAt(4);
            this.m_n40 = (GGraph) base.GetChildAt(5);
            this.m_n42 = (GImage) base.GetChildAt(6);
            this.m_n43 = (GImage) base.GetChildAt(7);
            this.m_Core = base.GetTransitionAt(0);
            this.m_Spawner = base.GetTransitionAt(1);
            this.m_Passageway = base.GetTransitionAt(2);
            this.m_Plugin = base.GetTransitionAt(3);
        }
    }
}
