/*
 * Detail panel for one piece of equipment, showing its icon, localized name and description rows.
 * Callers push candidate equipment into PriorityNotifier. After Init, each change of the top entry
 * switches the panel to it, signals the UI state machine to show or hide the message, and moves
 * the range indicator from the old equipment to the new. Redraws are skipped while the panel is
 * hidden, and Clear hides it and empties the notifier.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;
    using Utility;
    using Pelrero;
    using Pelrero.EquipmentSystem;

    public class UI_C_EquipMessage : GComponent
    {
        public GGraph m_Img_BackGround;
        public GGraph m_Img_Line2;
        public GTextField m_Text_Name;
        public GImage m_Img_Line3;
        public GList m_List_Desc;
        public UI_C_BuildingMessage_Loader_Icon m_Loader_Icon;
        public const string URL = "ui://rkteh6xhg6p5a0";

        [Reset(ResetTypes.Custom)]
        public PriorityDictionary<Equipment> PriorityNotifier { get; } = new PriorityDictionary<Equipment>();
        public Equipment Equipment { get; private set; }
        public class Priorities
        {
            /// <summary>
            /// Priority key used when equipment is offered by hovering.
            /// </summary>
            public const int RollOver = 1;
        }

        private Pelrero.Gameplay.Battle Battle => Main.Battle;

        public static UI_C_EquipMessage CreateInstance()
        {
            return (UI_C_EquipMessage)UIPackage.CreateObject("PelreroBattleUI", "C_EquipMessage");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_Img_BackGround = (GGraph)GetChildAt(0);
            m_Img_Line2 = (GGraph)GetChildAt(1);
            m_Text_Name = (GTextField)GetChildAt(2);
            m_Img_Line3 = (GImage)GetChildAt(3);
            m_List_Desc = (GList)GetChildAt(4);
            m_Loader_Icon = (UI_C_BuildingMessage_Loader_Icon)GetChildAt(5);
        }

        public void Init()
        {
            PriorityNotifier.SetOnFirstItemChange((oldEquip, newEquip) =>
            {
                SetEquipment(newEquip);
                if (newEquip != null)
                    Battle.UIFSMLogic.SendSignal("ShowMessage_Equip", null);
                else
                    Battle.UIFSMLogic.SendSignal("HideMessage_Equip", null);

                var rangeIndicator = Battle.RangeIndicator;
                // The old entry is unregistered before the new one is registered, so the indicator
                // follows only the current top equipment; either one may be null.
                rangeIndicator.UnregisterRangeItem(oldEquip);
                rangeIndicator.RegisterRangeItem(newEquip);
            });
        }

        public void UpdateUI()
        {
            // While the panel is hidden, the stored equipment still changes but nothing is redrawn
            // until UpdateUI runs again with the panel visible.
            if (!this.visible)
                return;

            // Null equipment or null settings clears the icon, name and description.
            var settings = Equipment?.Setting;
            SetIcon(settings?.Icon);
            if (settings != null)
            {
                SetName(settings.GetLocalName());
                SetDescription(Equipment);
            }
            else
            {
                SetName(string.Empty);
                SetDescription(null);
            }
        }

        public void SetEquipment(Equipment equipment)
        {
            Equipment = equipment;
            UpdateUI();
        }

        void SetIcon(Texture2D texture)
        {
            m_Loader_Icon.m_Loader_TowerIcon.url = ResourceManager.Inst.GetTextureUrl(texture);
        }

        void SetName(string name)
        {
            m_Text_Name.text = name ?? string.Empty;
        }

        void SetDescription(Equipment equipment)
        {
            // Old rows are returned to the pool so that each call rebuilds the list from scratch.
            m_List_Desc.RemoveChildrenToPool();
            if (equipment != null)
            {
                var m_DescList = equipment.Setting.GetLocalDescriptions(false);
                foreach (var item in m_DescList)
                {
                    var us = (UI_C_EquipMessage_Description)m_List_Desc.AddItemFromPool("ui://rkteh6xhs425zz");
                    us.m_Text_Description.text = item.Item2;
                    us.m_Text_Tip.text = LocalizationHelper.DescriptionTypeToString(item.Item1);
                    // Each row's text is a template filled from the equipment's state; with
                    // EffectLevel 3, level shows 4 and CritDmg shows 6.
                    us.m_Text_Description.SetVar("val", Pelrero.DoubleToString.DoubleToLocalization(equipment.EffectLevel)).SetVar("lifeTime", equipment.Lifetime.ToString()).SetVar("level", (1 + equipment.EffectLevel).ToString()).SetVar("Crit", equipment.EffectLevel.ToString()).SetVar("CritDmg", (equipment.EffectLevel * 2).ToString()).SetVar("equip_110_level", equipment.StackLayer.ToString()).FlushVars();
                }
            }
        }

        public void Clear()
        {
            this.visible = false;
            PriorityNotifier.Clear();
        }
    }
}
