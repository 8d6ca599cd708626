/*
 * Binds by index the size graph, the icon loader, the lock overlay and the unlock and lock
 * transitions of the icon holder inside an achievement cell. UI_C_Achievement_Item reaches it
 * through UI_C_Achievement_Item_Mod and sets m_Loader_Achievement's url to the achievement's icon.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_Achievement_Item_Loader : GComponent
    {
        public GGraph m_Img_Size;
        public GLoader m_Loader_Achievement;
        public GGraph m_Img_Lock;
        public Transition m_Unlock;
        public Transition m_Lock;
        public const string URL = "ui://jsuuai76hj9817m";

        public static UI_C_Achievement_Item_Loader CreateInstance()
        {
            return (UI_C_Achievement_Item_Loader)UIPackage.CreateObject("PelreroUI", "C_Achievement_Item_Loader");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Img_Size = (GGraph)GetChildAt(0);
            m_Loader_Achievement = (GLoader)GetChildAt(1);
            m_Img_Lock = (GGraph)GetChildAt(2);
            m_Unlock = GetTransitionAt(0);
            m_Lock = GetTransitionAt(1);
        }
    }
}
