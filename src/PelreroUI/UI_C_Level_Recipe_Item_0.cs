/*
 * Binds a button-style recipe entry: a button controller, a type controller, an icon loader, a
 * name field and eight state transitions, all looked up by index. SetAll fills the icon from a
 * texture and the name from a string the caller supplies. Each time the button is added to the
 * stage, its button controller is reset to the first page.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;
using Pelrero;

namespace PelreroUI
{
    public class UI_C_Level_Recipe_Item_0 : GButton
    {
        public Controller m_button;
        public Controller m_Type;
        public GGraph m_n24;
        public GLoader m_Loader_Tower;
        public GTextField m_Text_Name;
        public GGraph m_n26;
        public GTextField m_n27;
        public GImage m_Img_Line;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToUp;
        public Transition m_DownToOver;
        public Transition m_Init;
        public Transition m_SelectedInit;
        public Transition m_BanInit;
        public const string URL = "ui://jsuuai76r3fe7e";

        public static UI_C_Level_Recipe_Item_0 CreateInstance()
        {
            return (UI_C_Level_Recipe_Item_0)UIPackage.CreateObject("PelreroUI", "C_Level_Recipe_Item_0");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_Type = GetControllerAt(1);
            m_n24 = (GGraph)GetChildAt(0);
            m_Loader_Tower = (GLoader)GetChildAt(1);
            m_Text_Name = (GTextField)GetChildAt(2);
            m_n26 = (GGraph)GetChildAt(3);
            m_n27 = (GTextField)GetChildAt(4);
            m_Img_Line = (GImage)GetChildAt(5);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            m_DownToUp = GetTransitionAt(3);
            m_DownToOver = GetTransitionAt(4);
            m_Init = GetTransitionAt(5);
            m_SelectedInit = GetTransitionAt(6);
            m_BanInit = GetTransitionAt(7);
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // onAddedToStage fires every time the object enters the stage, not only when it is
            // created, so a reused or re-shown button always starts on page 0 instead of a
            // leftover state.
            this.onAddedToStage.Add(() =>
            {
                m_button.SetSelectedIndex(0);
            });
        }

        public void SetAll(Texture2D texture, string name)
        {
            // ResourceManager.Inst.GetTextureUrl turns the texture into a loader URL; the name is
            // shown exactly as given.
            m_Loader_Tower.url = ResourceManager.Inst.GetTextureUrl(texture);
            m_Text_Name.text = name;
        }
    }
}
