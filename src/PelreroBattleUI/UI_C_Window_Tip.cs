/*
 * Binds a tip dialog that has cancel and confirm buttons and a target text field, toggles its
 * visibility, and fills the text from the localization center. SetMessageContent takes a key and
 * shows the Name field of that key's entry in the Misc table. The buttons' handlers are not set
 * here.
 */
using FairyGUI;
using UnityEngine;
using Pelrero.TurretSystem;
using Utility;
using Pelrero;
using Pelrero.EquipmentSystem;
using Pelrero.GridSystem;
using Utility.GameSystem.LocalizationSystem;

namespace PelreroBattleUI
{
    public class UI_C_Window_Tip : GComponent
    {
        public GGraph m_n0;
        public GGraph m_n14;
        public GTextField m_Text_Tig;
        public UI_Btn_Windows_Confirm m_Btn_Cancel;
        public UI_Btn_Windows_Confirm m_Btn_Confirm;
        public GGraph m_n18;
        public GTextField m_Text_Target;
        public GImage m_n19;
        public const string URL = "ui://rkteh6xhml71b1pz";

        public static UI_C_Window_Tip CreateInstance()
        {
            return (UI_C_Window_Tip)UIPackage.CreateObject("PelreroBattleUI", "C_Window_Tip");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_n0 = (GGraph)GetChildAt(0);
            m_n14 = (GGraph)GetChildAt(1);
            m_Text_Tig = (GTextField)GetChildAt(2);
            m_Btn_Cancel = (UI_Btn_Windows_Confirm)GetChildAt(3);
            m_Btn_Confirm = (UI_Btn_Windows_Confirm)GetChildAt(4);
            m_n18 = (GGraph)GetChildAt(5);
            m_Text_Target = (GTextField)GetChildAt(6);
            m_n19 = (GImage)GetChildAt(7);
        }

        public void Show()
        {
            visible = true;
        }

        public void Hide()
        {
            visible = false;
        }

        /// <summary>
        /// The localized text goes into m_Text_Target; m_Text_Tig keeps whatever the package layout
        /// gave it.
        /// </summary>
        public void SetMessageContent(string key)
        {
            var text = LocalizationCenter.GetText("Misc", key, "Name");
            m_Text_Target.text = text;
        }
    }
}
