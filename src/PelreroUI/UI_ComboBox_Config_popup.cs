/*
 * Drop-down popup for config combo boxes: a background image and a list bound by index, plus sound
 * effects when the popup enters and leaves the stage.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_ComboBox_Config_popup : GComponent
    {
        public GImage m_n0;
        public GList m_list;
        public const string URL = "ui://jsuuai76na5n18s";

        public static UI_ComboBox_Config_popup CreateInstance()
        {
            return (UI_ComboBox_Config_popup)UIPackage.CreateObject("PelreroUI", "ComboBox_Config_popup");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n0 = (GImage)GetChildAt(0);
            m_list = (GList)GetChildAt(1);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Clearing before adding leaves exactly one handler on each event, even if this runs
            // again. The select sound plays on entry to the stage and the cancel sound on removal.
            onAddedToStage.Clear();
            onAddedToStage.Add(() => UICenter.PlaySE("OnConfig_Select"));
            onRemovedFromStage.Clear();
            onRemovedFromStage.Add(() => UICenter.PlaySE("OnConfig_Cancel"));
        }
    }
}
