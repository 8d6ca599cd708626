/*
 * Holds one recipe view in each of five layouts (two to five ingredients and an unlimited
 * variant), plus a type controller and five transitions. All of them are bound by position in
 * ConstructFromXML.
 */
namespace PelreroBattleUI
{
    public class UI_C_Recipe_Item : FairyGUI.GComponent
    {
        public FairyGUI.Controller m_Type;
        public UI_C_Recipe_2To1 m_C_2to1;
        public UI_C_Recipe_3To1 m_C_3to1;
        public UI_C_Recipe_4To1 m_C_4to1;
        public UI_C_Recipe_5To1 m_C_5to1;
        public UI_C_Recipe_Random m_C_Unlimited;
        public FairyGUI.Transition m_2To1;
        public FairyGUI.Transition m_3To1;
        public FairyGUI.Transition m_5to1;
        public FairyGUI.Transition m_random;
        public FairyGUI.Transition m_4To1;
        public const string URL = "ui://rkteh6xhjd8xb1ax";

        public static UI_C_Recipe_Item CreateInstance()
        {
            return (UI_C_Recipe_Item)FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Recipe_Item");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_Type = this.GetControllerAt(0);
            // Child positions 0 to 4 must hold these exact layout types, otherwise the casts throw
            // InvalidCastException when the component is built.
            this.m_C_2to1 = (UI_C_Recipe_2To1)this.GetChildAt(0);
            this.m_C_3to1 = (UI_C_Recipe_3To1)this.GetChildAt(1);
            this.m_C_4to1 = (UI_C_Recipe_4To1)this.GetChildAt(2);
            this.m_C_5to1 = (UI_C_Recipe_5To1)this.GetChildAt(3);
            this.m_C_Unlimited = (UI_C_Recipe_Random)this.GetChildAt(4);
            // Transition order comes from the package, not the field names: 2To1, 3To1, 5to1,
            // random, then 4To1, so index 2 is the five-ingredient one.
            this.m_2To1 = this.GetTransitionAt(0);
            this.m_3To1 = this.GetTransitionAt(1);
            this.m_5to1 = this.GetTransitionAt(2);
            this.m_random = this.GetTransitionAt(3);
            this.m_4To1 = this.GetTransitionAt(4);
        }
    }
}
