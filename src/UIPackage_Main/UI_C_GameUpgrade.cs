/*
 * Shows one GameUpgrade. The upgrade is stored in the component's data, its setting key becomes
 * the name, and TextBuilder assembles two lines holding the current level and the maximum level.
 */
using Utility.GeneralObject;
using Utility.TextSystem;
using Pelrero.Gameplay;
using FairyGUI;

namespace UIPackage_Main
{
    // Package name: UIPackage_Main
    // Asset: C_GameUpgrade
    // Note: This class is generated. Don't change it.
    // Export url: ui://y3kotzkfrp3a13
    public class UI_C_GameUpgrade : FairyGUI.GComponent
    {
        public const string URL = "ui://y3kotzkfrp3a13";
        public FairyGUI.GGraph m_n3;
        public FairyGUI.GGraph m_n2;
        public FairyGUI.GTextField m_Label_Name;
        public FairyGUI.GTextField m_n1;

        public static UI_C_GameUpgrade CreateInstance()
        {
            return (UI_C_GameUpgrade)FairyGUI.UIPackage.CreateObject("UIPackage_Main", "C_GameUpgrade");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_n3 = ((FairyGUI.GGraph)this.GetChildAt(0));
            this.m_n2 = ((FairyGUI.GGraph)this.GetChildAt(1));
            this.m_Label_Name = ((FairyGUI.GTextField)this.GetChildAt(2));
            this.m_n1 = ((FairyGUI.GTextField)this.GetChildAt(3));
        }

        public void SetGameUpgrade( GameUpgrade gameUpgrade )
        {
            // Storing the upgrade in the component's data lets click handlers read it back from
            // the component.
            this.data = gameUpgrade;
            // The name shown is the raw setting Key, not a localized name.
            this.m_Label_Name.text = gameUpgrade.SettingLogic.Key;
            // Spawn begins the builder, and Flush returns the accumulated text as the body string.
            TextBuilder builder = TextBuilder.Spawn();
            // The lines read "Current level: N" and "Max level: M", taken from Data.currentLevel
            // and MaxLevel.
            builder.AppendLine( string.Format( "当前等级：{0}", gameUpgrade.Data.currentLevel ) );
            builder.AppendLine(string.Format("最大等级：{0}", gameUpgrade.MaxLevel));
            this.m_n1.text = builder.Flush();
        }
    }
}
