/*
 * The visual body of an achievement cell: a button with two controllers, layered images, an icon
 * holder, light and line graphics, and transitions for lock, reveal, unlock, award and pointer
 * states. ConstructFromXML binds everything by index after the base class has built the children.
 * UI_C_Achievement_Item uses m_Loader_Achievement to set the icon.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
    public class UI_C_Achievement_Item_Mod : GButton
    {
        public Controller m_Achievement;
        public Controller m_button;
        
        public GImage m_n35;
        public GImage m_Img_Shadow;
        public UI_C_Achievement_Item_Loader m_Loader_Achievement;
        
        public GGraph m_Img_Over;
        public GGraph m_Img_Line;
        public GImage m_n36;
        public GImage m_n39;
        public GGraph m_Img_Line_just;
        public GGraph m_Img_Line_Get;
        public UI_C_Light_Achievement m_Img_Linght;
        public GImage m_n38;
        public GGraph m_Img_Touch;
        public Transition m_Get_Item;
        public Transition m_Lock;
        public Transition m_Reveal;
        public Transition m_JustUnlock;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_Unlock;
        public Transition m_GetAward;
        public const string URL = "ui://jsuuai76ukwgzb2vw";

        public static UI_C_Achievement_Item_Mod CreateInstance()
        {
            return (UI_C_Achievement_Item_Mod)UIPackage.CreateObject("PelreroUI", "C_Achievement_Item_Mod");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controller, child and transition indices follow the order in the package layout;
            // inserting or moving a child there shifts every later index and breaks the casts.
            m_Achievement = GetControllerAt(0);
            m_button = GetControllerAt(1);
            m_n35 = (GImage)GetChildAt(0);
            m_Img_Shadow = (GImage)GetChildAt(1);
            m_Loader_Achievement = (UI_C_Achievement_Item_Loader)GetChildAt(2);
            m_Img_Over = (GGraph)GetChildAt(3);
            m_Img_Line = (GGraph)GetChildAt(4);
            m_n36 = (GImage)GetChildAt(5);
            m_n39 = (GImage)GetChildAt(6);
            m_Img_Line_just = (GGraph)GetChildAt(7);
            m_Img_Line_Get = (GGraph)GetChildAt(8);
            m_Img_Linght = (UI_C_Light_Achievement)GetChildAt(9);
            m_n38 = (GImage)GetChildAt(10);
            m_Img_Touch = (GGraph)GetChildAt(11);
            // The eleven transitions are only bound here; this class plays none of them itself.
            m_Get_Item = GetTransitionAt(0);
            m_Lock = GetTransitionAt(1);
            m_Reveal = GetTransitionAt(2);
            m_JustUnlock = GetTransitionAt(3);
            m_UpToOver = GetTransitionAt(4);
            m_OverToUp = GetTransitionAt(5);
            m_OverToDown = GetTransitionAt(6);
            m_DownToOver = GetTransitionAt(7);
            m_DownToUp = GetTransitionAt(8);
            m_Unlock = GetTransitionAt(9);
            m_GetAward = GetTransitionAt(10);
        }
    }
}
