/*
 * Defines the button used for an empty recipe slot; CreateInstance builds it from the
 * PelreroBattleUI package, and ConstructFromXML binds its controller, four children and two
 * transitions by their position.
 */
namespace PelreroBattleUI
{
    public class UI_C_RecipeItem_Recipe_Null : FairyGUI.GButton
    {
        public FairyGUI.Controller m_button;
        public FairyGUI.GGraph m_Img_BackGround_Shadow;
        public FairyGUI.GGraph m_Img_BackGround;
        public FairyGUI.GImage m_n60;
        public FairyGUI.GTextField m_n61;
        public FairyGUI.Transition m_UpToOver;
        public FairyGUI.Transition m_OverToUp;
        public const string URL = "ui://rkteh6xhu2lbb1zt";

        public static UI_C_RecipeItem_Recipe_Null CreateInstance()
        {
            return (UI_C_RecipeItem_Recipe_Null)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_RecipeItem_Recipe_Null");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base call must run first because it creates the children, controllers and
            // transitions that the index lookups below read.
            base.ConstructFromXML(xml);

            this.m_button = this.GetControllerAt(0);
            // Each cast depends on child order, so moving a child in the package layout makes this
            // throw InvalidCastException or bind the wrong object.
            this.m_Img_BackGround_Shadow = (FairyGUI.GGraph)this.GetChildAt(0);
            this.m_Img_BackGround = (FairyGUI.GGraph)this.GetChildAt(1);
            this.m_n60 = (FairyGUI.GImage)this.GetChildAt(2);
            this.m_n61 = (FairyGUI.GTextField)this.GetChildAt(3);
            this.m_UpToOver = this.GetTransitionAt(0);
            this.m_OverToUp = this.GetTransitionAt(1);
        }
    }
}
