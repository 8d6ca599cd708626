/*
 * Binds a FairyGUI component with one controller, four children and ten transitions to typed
 * fields. CreateInstance builds it from the package, and during that build ConstructFromXML fills
 * the fields by position. Each index must therefore match the order in the package.
 */
namespace PelreroBattleUI
{
    public class UI_Item_LuckValue_10 : FairyGUI.GComponent
    {
        public FairyGUI.Controller m_LuckValueType;
        public FairyGUI.GImage m_n0;
        public FairyGUI.GImage m_n2;
        public FairyGUI.GImage m_n1;
        public global::PelreroBattleUI.UI_C_Item_LuckValue_10_Light m_Size;
        public FairyGUI.Transition m_Next;
        public FairyGUI.Transition m_Get;
        public FairyGUI.Transition m_NextToNull;
        public FairyGUI.Transition m_GetToNull;
        public FairyGUI.Transition m_Init;
        public FairyGUI.Transition m_GetToNext;
        public FairyGUI.Transition m_InitToNull;
        public FairyGUI.Transition m_UpToOver;
        public FairyGUI.Transition m_Hide;
        public FairyGUI.Transition m_Show;
        public const string URL = "ui://rkteh6xhonec18o";
        public static UI_Item_LuckValue_10 CreateInstance()
        {
            return (UI_Item_LuckValue_10)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Item_LuckValue_10");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_LuckValueType = this.GetControllerAt(0);
            m_n0 = (FairyGUI.GImage)(this.GetChildAt(0));
            m_n2 = (FairyGUI.GImage)(this.GetChildAt(1));
            m_n1 = (FairyGUI.GImage)(this.GetChildAt(2));
            // m_Size takes the fourth child, which must be a UI_C_Item_LuckValue_10_Light; any
            // other element there makes the cast throw InvalidCastException.
            m_Size = (global::PelreroBattleUI.UI_C_Item_LuckValue_10_Light)(this.GetChildAt(3));
            // Transitions are read in package order, so m_Next is the first and m_Show the tenth.
            // Reordering them in the package shifts which animation each field plays.
            m_Next = this.GetTransitionAt(0);
            m_Get = this.GetTransitionAt(1);
            m_NextToNull = this.GetTransitionAt(2);
            m_GetToNull = this.GetTransitionAt(3);
            m_Init = this.GetTransitionAt(4);
            m_GetToNext = this.GetTransitionAt(5);
            m_InitToNull = this.GetTransitionAt(6);
            m_UpToOver = this.GetTransitionAt(7);
            m_Hide = this.GetTransitionAt(8);
            m_Show = this.GetTransitionAt(9);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            onRemovedFromStage.Add(() => {

            });
        }
    }
}
