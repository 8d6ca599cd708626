/*
 * Binds a line component's two children and its single transition by index when FairyGUI builds it
 * from XML. CreateInstance asks the PelreroUI package for the component and casts the result.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_ItemBuilding_Line : GComponent
    {
        public GGraph m_Img_Line_NewGet;
        public GImage m_n18;
        public Transition m_Idle;
        public const string URL = "ui://jsuuai76bomrzb2w3";

        public static UI_C_ItemBuilding_Line CreateInstance()
        {
            return (UI_C_ItemBuilding_Line)UIPackage.CreateObject("PelreroUI", "C_ItemBuilding_Line");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Img_Line_NewGet = (GGraph)GetChildAt(0);
            m_n18 = (GImage)GetChildAt(1);
            m_Idle = GetTransitionAt(0);
        }
    }
}
