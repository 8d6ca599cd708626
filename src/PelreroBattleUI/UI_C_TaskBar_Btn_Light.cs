/*
 * Binds a component made of two graph children and a Show transition; it has no logic of its own
 * and is built from the PelreroBattleUI package by CreateInstance.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_TaskBar_Btn_Light : GComponent
    {
        public GGraph m_n12;
        public GGraph m_n13;
        public Transition m_Show;
        public const string URL = "ui://rkteh6xhuegab26s";

        public static UI_C_TaskBar_Btn_Light CreateInstance()
        {
            return (UI_C_TaskBar_Btn_Light) UIPackage.CreateObject("PelreroBattleUI", "C_TaskBar_Btn_Light");
        }

        /// <summary>
        /// Fields are bound by index, so the package must keep this child order.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n12 = (GGraph) base.GetChildAt(0);
            this.m_n13 = (GGraph) base.GetChildAt(1);
            this.m_Show = base.GetTransitionAt(0);
        }
    }
}
