/*
 * Binds the two-slot lottery item, which LengthToItemUrl returns for a fragment of length 2. Its
 * text field, loader, transitions and plugin background are exposed through ILottery_CardItem for
 * the card's fill code.
 */
using FairyGUI;
using UnityEngine;

namespace PelreroUI
{
    public class UI_C_Lottery_Card_2_Item : GButton, ILottery_CardItem
    {
        public Controller m_Card_Item;
        public Controller m_button;
        public GImage m_n55;
        public GImage m_Img_PluginBackGround;
        public GTextField m_Text_PlugIn;
        public GLoader m_Loader_Equipment;
        public GGraph m_Img_BackGround;
        public Transition m_PlugIn;
        public Transition m_Equipment;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public const string URL = "ui://jsuuai76wkuk12c";

        public static UI_C_Lottery_Card_2_Item CreateInstance()
        {
            return (UI_C_Lottery_Card_2_Item)UIPackage.CreateObject("PelreroUI", "C_Lottery_Card_2_Item");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // Children 0 to 4 and transitions 0 to 5 are taken by position with fixed casts, so
            // the package order must stay as listed; this layout has no DownToUp transition.
            base.ConstructFromXML(xml);

            m_Card_Item = GetControllerAt(0);
            m_button = GetControllerAt(1);
            m_n55 = (GImage)GetChildAt(0);
            m_Img_PluginBackGround = (GImage)GetChildAt(1);
            m_Text_PlugIn = (GTextField)GetChildAt(2);
            m_Loader_Equipment = (GLoader)GetChildAt(3);
            m_Img_BackGround = (GGraph)GetChildAt(4);
            m_PlugIn = GetTransitionAt(0);
            m_Equipment = GetTransitionAt(1);
            m_UpToOver = GetTransitionAt(2);
            m_OverToUp = GetTransitionAt(3);
            m_OverToDown = GetTransitionAt(4);
            m_DownToOver = GetTransitionAt(5);
        }



        /// <summary>
        /// Each property returns its field as it stands, so all of them are null until
        /// ConstructFromXML has run.
        /// </summary>
        public GTextField Text_PluginName => m_Text_PlugIn;
        public GLoader Loader_Icon => m_Loader_Equipment;
        public Transition Transition_Plugin => m_PlugIn;
        public Transition Transition_Equip => m_Equipment;
        public GObject Img_PluginBackground => m_Img_PluginBackGround;
    }
}
