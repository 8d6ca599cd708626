/*
 * Wraps a PelreroBattleUI component that holds two text fields. CreateInstance builds it through
 * UIPackage. ConstructFromXML binds the fields by child index once the base has built the children
 * from the XML, so the fields are null until that call has run.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;

    public class UI_C_ConstructMessage_Basic_Des : GComponent
    {
        public GTextField m_Text_Description;
        public GTextField m_Text_Tip;
        public const string URL = "ui://rkteh6xhnb4vb291";

        public static UI_C_ConstructMessage_Basic_Des CreateInstance()
        {
            return (UI_C_ConstructMessage_Basic_Des) UIPackage.CreateObject("PelreroBattleUI", "C_ConstructMessage_Basic_Des");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_Text_Description = (GTextField) base.GetChildAt(0);
            this.m_Text_Tip = (GTextField) base.GetChildAt(1);
        }
    }
}
