// FairyGUI binding of PelreroUI component C_ShowCost (a cost label of the lottery page; missing from the sources), written from this game's callers.
namespace PelreroUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    /// <summary>
    /// Holds one text child at index 0. The cost text is written by its callers.
    /// </summary>
    public class UI_C_ShowCost : GComponent
    {
        public GTextField m_n68;
        public const string URL = "ui://jsuuai76ifnrzb2wh";

        public static UI_C_ShowCost CreateInstance()
        {
            return (UI_C_ShowCost)UIPackage.CreateObject("PelreroUI", "C_ShowCost");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_n68 = (GTextField)GetChildAt(0);
        }
    }
}
