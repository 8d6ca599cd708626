// FairyGUI binding of PelreroUI component C_SaveTip_Window (the box of C_SaveTip; missing from the sources), written from this game's callers.
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    /// <summary>
    /// The box inside C_SaveTip. Its state controller picks the text and is set by
    /// UI_C_SaveTip.Init.
    /// </summary>
    public class UI_C_SaveTip_Window : GComponent
    {
        public Controller m_State;
        public GImage m_n0;
        public GTextField m_Text_Tip;
        public UI_Btn_SaveTip_0 m_Btn_Cancel;
        public UI_Btn_SaveTip_0 m_Btn_Confirm;
        public const string URL = "ui://jsuuai76dv9tb2m6";

        public static UI_C_SaveTip_Window CreateInstance()
        {
            return (UI_C_SaveTip_Window)UIPackage.CreateObject("PelreroUI", "C_SaveTip_Window");
        }

        /// <summary>
        /// Controller and children are fetched by index, so their order must match the layout.
        /// </summary>
        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_State = GetControllerAt(0);
            m_n0 = (GImage)GetChildAt(0);
            m_Text_Tip = (GTextField)GetChildAt(1);
            // Both buttons share one button component type; only their handlers, set in
            // UI_C_SaveTip.Init, differ.
            m_Btn_Cancel = (UI_Btn_SaveTip_0)GetChildAt(2);
            m_Btn_Confirm = (UI_Btn_SaveTip_0)GetChildAt(3);
        }
    }
}
