using FairyGUI;

/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

namespace PelreroBattleUI
{
    /// <summary>
    /// Binds no children or transitions; only the base construction runs.
    /// </summary>
    public class UI_C_NewGearAnimeManager : GComponent
    {
        public const string URL = "ui://rkteh6xhroijb29z";

        public static UI_C_NewGearAnimeManager CreateInstance()
        {
            // The cast requires "C_NewGearAnimeManager" to be registered to create this class.
            return (UI_C_NewGearAnimeManager)UIPackage.CreateObject("PelreroBattleUI", "C_NewGearAnimeManager");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
        }
    }
}
