// FairyGUI binding of PelreroUI component C_MainPage (the lottery page of the main menu; missing from the sources), written from this game's callers.
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    /// <summary>
    /// Show, Hide and Update only forward to the lottery button, which must be child 0.
    /// </summary>
    public class UI_C_MainPage : GComponent
    {
        public UI_Btn_MainPage_Lottery m_C_Lottery;
        public const string URL = "ui://jsuuai76hf0j167";

        public static UI_C_MainPage CreateInstance()
        {
            return (UI_C_MainPage)UIPackage.CreateObject("PelreroUI", "C_MainPage");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_C_Lottery = (UI_Btn_MainPage_Lottery)GetChildAt(0);
        }

        public void Show()
        {
            m_C_Lottery.Show();
        }

        public void Hide()
        {
            m_C_Lottery.Hide();
        }

        public void Update()
        {
            m_C_Lottery.UpdateUI();
        }
    }
}
