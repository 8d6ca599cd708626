/*
 * Binds a FairyGUI button component for choosing a tower type to typed fields, and lets callers
 * switch its displayed category. CreateInstance asks the UI package to build the component. During
 * that build, ConstructFromXML reads three controllers, six children and twelve transitions by
 * index into the public fields. SetIcon then drives the second controller from a turret category.
 * The fields hold nothing until construction has run, and each index must match the order in the
 * package; otherwise a cast throws InvalidCastException or a field holds the wrong element.
 */
namespace PelreroBattleUI
{
    using Pelrero.TurretSystem;

    public class UI_C_Window_TowerType_Item : FairyGUI.GButton
    {
        public FairyGUI.Controller m_button;
        public FairyGUI.Controller m_TowerType;
        public FairyGUI.Controller m_Type;
        public FairyGUI.GGraph m_n11;
        public FairyGUI.GGraph m_n9;
        public FairyGUI.GLoader m_Loader_Tower;
        public FairyGUI.GGraph m_Img_BackGround;
        public FairyGUI.GTextField m_Text_Name;
        public global::PelreroBattleUI.UI_C_Window_Equipmengt_Item_Line m_n10;
        public FairyGUI.Transition m_UpToOver;
        public FairyGUI.Transition m_OverToUp;
        public FairyGUI.Transition m_OverToDown;
        public FairyGUI.Transition m_DownToOver;
        public FairyGUI.Transition m_DownToUp;
        public FairyGUI.Transition m_A;
        public FairyGUI.Transition m_B;
        public FairyGUI.Transition m_C;
        public FairyGUI.Transition m_D;
        public FairyGUI.Transition m_E;
        public FairyGUI.Transition m_Null;
        public FairyGUI.Transition m_Put;
        public const string URL = "ui://rkteh6xhf39i160";
        public static UI_C_Window_TowerType_Item CreateInstance()
        {
            // The cast succeeds only when the package creates this class for the named component,
            // for example through a registered extension; otherwise it throws
            // InvalidCastException.
            return (UI_C_Window_TowerType_Item)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Window_TowerType_Item");
        }
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            m_button = this.GetControllerAt(0);
            m_TowerType = this.GetControllerAt(1);
            m_Type = this.GetControllerAt(2);
            m_n11 = (FairyGUI.GGraph)(this.GetChildAt(0));
            m_n9 = (FairyGUI.GGraph)(this.GetChildAt(1));
            m_Loader_Tower = (FairyGUI.GLoader)(this.GetChildAt(2));
            m_Img_BackGround = (FairyGUI.GGraph)(this.GetChildAt(3));
            m_Text_Name = (FairyGUI.GTextField)(this.GetChildAt(4));
            m_n10 = (global::PelreroBattleUI.UI_C_Window_Equipmengt_Item_Line)(this.GetChildAt(5));
            m_UpToOver = this.GetTransitionAt(0);
            m_OverToUp = this.GetTransitionAt(1);
            m_OverToDown = this.GetTransitionAt(2);
            m_DownToOver = this.GetTransitionAt(3);
            m_DownToUp = this.GetTransitionAt(4);
            m_A = this.GetTransitionAt(5);
            m_B = this.GetTransitionAt(6);
            m_C = this.GetTransitionAt(7);
            m_D = this.GetTransitionAt(8);
            m_E = this.GetTransitionAt(9);
            m_Null = this.GetTransitionAt(10);
            m_Put = this.GetTransitionAt(11);
        }

        /// <summary>
        /// Maps categories A to E onto controller indices 0 to 4, so Category.C selects index 2.
        /// Any other value matches no case and leaves the current selection unchanged.
        /// </summary>
        public void SetIcon(Turret.Category category)
        {
            switch(category)
            {
                case Turret.Category.A:
                    m_TowerType.SetSelectedIndex(0);
                    break;
                case Turret.Category.B:
                    m_TowerType.SetSelectedIndex(1);
                    break;
                case Turret.Category.C:
                    m_TowerType.SetSelectedIndex(2);
                    break;
                case Turret.Category.D:
                    m_TowerType.SetSelectedIndex(3);
                    break;
                case Turret.Category.E:
                    m_TowerType.SetSelectedIndex(4);
                    break;
            }
        }
    }
}
