/*
 * Declares a named component type with no bound children. CreateInstance builds it from the
 * package, and ConstructFromXML only runs the base construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
    public class UI_BossHp_Size : GComponent
    {
        public const string URL = "ui://rkteh6xhp9slb25i";

        public static UI_BossHp_Size CreateInstance()
        {
            return (UI_BossHp_Size)UIPackage.CreateObject("PelreroBattleUI", "BossHp_Size");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
        }
    }
}
