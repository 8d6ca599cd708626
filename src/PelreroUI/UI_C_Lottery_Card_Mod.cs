/*
 * Binds the inner card body that UI_C_Lottery_Card holds as child 0. Its m_C_Lottoery child
 * carries the item list that SetReward refills, and m_n37 is the line component. Each field is
 * filled only when ConstructFromXML runs.
 */
using FairyGUI;
using UnityEngine;

namespace PelreroUI
{
    public class UI_C_Lottery_Card_Mod : GButton
    {


        public Controller m_Lottery_Item;
        public Controller m_button;
        public UI_C_Lottoery_Card_Size m_C_Lottoery;
        public GImage m_n42;
        public GImage m_n36;
        public UI_C_Lottery_Card_Line m_n37;
        public Transition m_Close;
        public Transition m_Open;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public const string URL = "ui://jsuuai76ifnrzb2wn";

        public static UI_C_Lottery_Card_Mod CreateInstance()
        {
            return (UI_C_Lottery_Card_Mod)UIPackage.CreateObject("PelreroUI", "C_Lottery_Card_Mod");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // Child 0 is cast to UI_C_Lottoery_Card_Size and child 3 to UI_C_Lottery_Card_Line;
            // these casts throw unless the package creates those classes for these children.
            base.ConstructFromXML(xml);

            m_Lottery_Item = GetControllerAt(0);
            m_button = GetControllerAt(1);
            m_C_Lottoery = (UI_C_Lottoery_Card_Size)GetChildAt(0);
            m_n42 = (GImage)GetChildAt(1);
            m_n36 = (GImage)GetChildAt(2);
            m_n37 = (UI_C_Lottery_Card_Line)GetChildAt(3);
            m_Close = GetTransitionAt(0);
            m_Open = GetTransitionAt(1);
            m_UpToOver = GetTransitionAt(2);
            m_OverToUp = GetTransitionAt(3);
            m_OverToDown = GetTransitionAt(4);
            m_DownToOver = GetTransitionAt(5);
            m_DownToUp = GetTransitionAt(6);
        }
    }
}
