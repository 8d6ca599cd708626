/*
 * Wraps the C_NextWave_Tip component of the PelreroBattleUI package. CreateInstance builds it
 * through UIPackage, and ConstructFromXML binds one controller, four children and four transitions
 * to typed fields by their position. The class holds no logic of its own, so callers drive these
 * fields directly.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_NextWave_Tip : GComponent
    {
        public Controller m_State;
        public GImage m_NextWave_Box;
        public GTextField m_Text_ToolTip_Title;
        public GTextField m_Text_ToolTip_Title_Can;
        public GList m_List_;
        public Transition m_Show;
        public Transition m_Hide;
        public Transition m_Can;
        public Transition m_Cant;
        public const string URL = "ui://rkteh6xhgs1kb22c";

        public static UI_C_NextWave_Tip CreateInstance()
        {
            return (UI_C_NextWave_Tip)UIPackage.CreateObject("PelreroBattleUI", "C_NextWave_Tip");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            // Controllers, children and transitions are read by index in the package's order.
            // Reordering them in the editor shifts these bindings, and a child of the wrong type
            // makes its cast throw.
            m_State = GetControllerAt(0);
            m_NextWave_Box = (GImage)GetChildAt(0);
            m_Text_ToolTip_Title = (GTextField)GetChildAt(1);
            m_Text_ToolTip_Title_Can = (GTextField)GetChildAt(2);
            m_List_ = (GList)GetChildAt(3);
            m_Show = GetTransitionAt(0);
            m_Hide = GetTransitionAt(1);
            m_Can = GetTransitionAt(2);
            m_Cant = GetTransitionAt(3);
        }
    }
}
