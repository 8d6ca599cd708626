/*
 * Binds three children to fields once the base class has built the component from XML: a
 * background-style image, a UI_Bar_Boss_21_Hp bar and a text field. CreateInstance is the way to
 * create it.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_Boss_21_D_Hp_00 : GComponent
    {
        public GImage m_D_HP_D;
        public UI_Bar_Boss_21_Hp m_D_HP_T;
        public GTextField m_Text_HP;
        public const string URL = "ui://rkteh6xhlva6b1x0";

        public static UI_C_Boss_21_D_Hp_00 CreateInstance()
        {
            return (UI_C_Boss_21_D_Hp_00)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_21_D_Hp_00");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_D_HP_D = (GImage)GetChildAt(0);
            // Slot 1 must be created as UI_Bar_Boss_21_Hp. A plain component at that slot throws
            // InvalidCastException here.
            m_D_HP_T = (UI_Bar_Boss_21_Hp)GetChildAt(1);
            m_Text_HP = (GTextField)GetChildAt(2);
        }
    }
}
