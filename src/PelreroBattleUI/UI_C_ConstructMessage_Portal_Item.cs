/*
 * Shows one colour choice for a portal construct as a button. SetItem stores the colour index and
 * the construct, and sets the inner button's state controller to that index. It then plays the
 * selected or initial transition, depending on whether the construct already has that colour, and
 * routes clicks to SelectColor. SelectColor looks up the portal setting for the colour and,
 * outside battle, has the construct logic replace the construct. It keeps the returned instance so
 * that later clicks act on it.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public class UI_C_ConstructMessage_Portal_Item : GButton
    {
        public Controller m_button;
        public UI_C_ConstructMessage_Portal_Item_Btn m_n36;
        public Transition m_Selected;
        public Transition m_Init;
        public const string URL = "ui://rkteh6xhnb4vb293";

        /// <summary>
        /// Colour slot this item stands for; it serves both as the state-controller page and as the
        /// key for the portal setting lookup.
        /// </summary>
        public int colorIndex;
        /// <summary>
        /// Construct this item edits; it is replaced by the result of each successful SelectColor.
        /// </summary>
        private Construct m_construct;

        public static UI_C_ConstructMessage_Portal_Item CreateInstance()
        {
            return (UI_C_ConstructMessage_Portal_Item) UIPackage.CreateObject("PelreroBattleUI", "C_ConstructMessage_Portal_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_button = base.GetControllerAt(0);
            this.m_n36 = (UI_C_ConstructMessage_Portal_Item_Btn) base.GetChildAt(0);
            this.m_Selected = base.GetTransitionAt(0);
            this.m_Init = base.GetTransitionAt(1);
        }


        public void SetItem(int index, Construct construct)
        {
            this.colorIndex = index;
            m_construct = construct;

            // The colour index doubles as the page of the inner button's m_State controller, so
            // the index must be within that controller's page count.
            m_n36.m_State.SetSelectedIndex(colorIndex);

            // Compares this item's index with the colour the config reports for the construct. For
            // example, item 2 on a construct at colour 2 plays m_Selected, and any other pairing
            // plays m_Init.
            if(colorIndex == GameConfigSingletonSetting.Inst.GetPortalConstructColorIndex(m_construct))
            {
                m_Selected.Play();
            }
            else
            {
                m_Init.Play();
            }

            this.onClick.Add(() => { SelectColor(); });
        }

        private void SelectColor()
        {
            var constructSetting = GameConfigSingletonSetting.Inst.GetPortalConstructSetting(colorIndex);

            // The replacement runs only when a construct is bound, a setting exists for this
            // colour, and the stage is not in battle; otherwise the click only logs.
            if(m_construct != null && constructSetting != null && !Main.Battle.StageBattleLogic.inBattle)
            {
                UICenter.PlaySE("OnPickConstruct");
                // The field takes the construct that ReplaceConstruct returns, so the log below
                // and any later click work on the replacement rather than the old object.
                m_construct = Main.Battle.ConstructLogic.ReplaceConstruct(m_construct, constructSetting, true);
            }

            Debug.Log($"Select Color: {colorIndex}");

            Debug.Log($"Select Construct: {GameConfigSingletonSetting.Inst.GetPortalConstructColorIndex(m_construct)}");
        }
        private void Disselect()
        {
            Debug.Log($"Disselect");
        }

    }
}
