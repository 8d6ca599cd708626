/*
 * Icon button used on message cards. It binds a size graph, a GLoader and two transitions.
 * UI_C_Achievement_Message sets the icon by writing m_Loader_TowerIcon.url.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    /// <summary>
    /// Derives from GButton, so the base button's behaviour and events apply on top of these
    /// fields.
    /// </summary>
    public class UI_C_BuildingMessage_Loader_Icon : GButton
    {
        public GGraph m_Size;
        public GLoader m_Loader_TowerIcon;
        public Transition m_C;
        public Transition m_D;
        public const string URL = "ui://jsuuai76t56cb2lm";

        public static UI_C_BuildingMessage_Loader_Icon CreateInstance()
        {
            return (UI_C_BuildingMessage_Loader_Icon)UIPackage.CreateObject("PelreroUI", "C_BuildingMessage_Loader_Icon");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_Size = (GGraph)this.GetChildAt(0);
            // Callers set the image through this loader's url.
            this.m_Loader_TowerIcon = (GLoader)this.GetChildAt(1);
            this.m_C = this.GetTransitionAt(0);
            this.m_D = this.GetTransitionAt(1);
        }
    }
}
