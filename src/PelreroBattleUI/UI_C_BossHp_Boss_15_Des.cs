/*
 * Builds a boss description panel from the PelreroBattleUI package and binds its image and text
 * field from child slots 0 and 1.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_C_BossHp_Boss_15_Des : GComponent
    {
        public GImage m_n37;
        public GTextField m_Text_Des;
        public const string URL = "ui://rkteh6xhk0zfb2qc";

        public static UI_C_BossHp_Boss_15_Des CreateInstance()
        {
            return (UI_C_BossHp_Boss_15_Des)UIPackage.CreateObject("PelreroBattleUI", "C_BossHp_Boss_15_Des");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The children are cast by index. The package must keep the image first and the text
            // second, or these casts throw.
            m_n37 = (GImage)GetChildAt(0);
            m_Text_Des = (GTextField)GetChildAt(1);
        }
    }
}
