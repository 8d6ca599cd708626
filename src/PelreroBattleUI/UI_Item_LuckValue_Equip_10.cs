/*
 * Binds a FairyGUI component with one controller, three images and six transitions to typed
 * fields. CreateInstance builds it from the package, and ConstructFromXML fills the fields by
 * index during that build. The transition order differs from UI_Item_LuckValue_10: here m_Init is
 * index 0 and m_Next index 1.
 */
namespace PelreroBattleUI
{
    public class UI_Item_LuckValue_Equip_10 : FairyGUI.GComponent
    {
        public FairyGUI.Controller m_LuckValueType;
        public FairyGUI.GImage m_n0;
        public FairyGUI.GImage m_n2;
        public FairyGUI.GImage m_n1;
        public FairyGUI.Transition m_Init;
        public FairyGUI.Transition m_Next;
        public FairyGUI.Transition m_Get;
        public FairyGUI.Transition m_NextToNull;
        public FairyGUI.Transition m_GetToNull;
        public FairyGUI.Transition m_GetToNext;
        public const string URL = "ui://rkteh6xhonec18p";
        public static UI_Item_LuckValue_Equip_10 CreateInstance()
        {
            return (UI_Item_LuckValue_Equip_10)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "Item_LuckValue_Equip_10");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_LuckValueType = this.GetControllerAt(0);
            // Images follow child order, not name order: m_n2 is index 1 and m_n1 is index 2.
            m_n0 = (FairyGUI.GImage)(this.GetChildAt(0));
            m_n2 = (FairyGUI.GImage)(this.GetChildAt(1));
            m_n1 = (FairyGUI.GImage)(this.GetChildAt(2));
            m_Init = this.GetTransitionAt(0);
            m_Next = this.GetTransitionAt(1);
            m_Get = this.GetTransitionAt(2);
            m_NextToNull = this.GetTransitionAt(3);
            m_GetToNull = this.GetTransitionAt(4);
            m_GetToNext = this.GetTransitionAt(5);
        }
    }
}
