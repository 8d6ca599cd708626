/*
 * Drives one lottery card built from a FairyGUI package. It binds the card's controllers, child
 * and transitions from the package layout, and fills the card's nested item list with pooled item
 * components chosen by reward type. It also wires each item's hover events back to the owning
 * UI_Btn_MainPage_Lottery. Init or Init_Parent must run before any item is hovered, because every
 * hover handler calls into m_parent. Jackpot_Show orders the reveal: the close transition
 * finishes, then SetReward rebuilds the list, then the open transition plays. Removal from stage
 * snaps the card back to its closed state.
 */
using FairyGUI;
using System;
using UnityEngine;

using Pelrero.EquipmentSystem;
using Pelrero.FragmentSystem;
using Pelrero.Gameplay;
using Pelrero.ConstructSystem;
using Pelrero;

namespace PelreroUI
{
    public class UI_C_Lottery_Card : GButton
    {


        /// <summary>
        /// These controller, child and transition fields stay null until ConstructFromXML fills
        /// them.
        /// </summary>
        public Controller m_Lottery_Item;
        public Controller m_button;
        /// <summary>
        /// Child 0 of the card; SetReward reaches the item list through its
        /// m_C_Lottoery.m_List_Items.
        /// </summary>
        public UI_C_Lottery_Card_Mod m_C_Item;
        public Transition m_Close;
        public Transition m_Open;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public const string URL = "ui://jsuuai76hf0j16o";

        /// <summary>
        /// Owner that receives hover callbacks; it is null until Init or Init_Parent runs, so
        /// hovering an item before then throws a NullReferenceException inside the handler.
        /// </summary>
        private UI_Btn_MainPage_Lottery m_parent;

        public static UI_C_Lottery_Card CreateInstance()
        {
            // The cast throws InvalidCastException unless the package is set to create this class
            // for C_Lottery_Card.
            return (UI_C_Lottery_Card)UIPackage.CreateObject("PelreroUI", "C_Lottery_Card");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Controllers 0 and 1, child 0 and transitions 0 to 6 are read by position, so
            // reordering them in the package binds these fields to other objects.
            m_Lottery_Item = GetControllerAt(0);
            m_button = GetControllerAt(1);
            m_C_Item = (UI_C_Lottery_Card_Mod)GetChildAt(0);
            m_Close = GetTransitionAt(0);
            m_Open = GetTransitionAt(1);
            m_UpToOver = GetTransitionAt(2);
            m_OverToUp = GetTransitionAt(3);
            m_OverToDown = GetTransitionAt(4);
            m_DownToOver = GetTransitionAt(5);
            m_DownToUp = GetTransitionAt(6);
        }

        /// <summary>
        /// X,Y
        /// </summary>
        public Vector2Int Index { get; set; }
        /// <summary>
        /// Reads Main.FragmentLottery on each access instead of caching it.
        /// </summary>
        private FragmentLottery FragmentLottery => Main.FragmentLottery;
        public override void ConstructFromResource()
        {
            base.ConstructFromResource();
            // Registered after the base build so every instance constructed from the package gets
            // the reset.
            this.onRemovedFromStage.Add(() =>
            {
                // A card taken off stage comes back already closed, so the next Jackpot_Show
                // starts its close-then-open sequence from the closed state.
                SetStateClose();
            });
        }


        public void Init(UI_Btn_MainPage_Lottery parent, Vector2Int index)
        {
            Init_Parent(parent);
            // Index records the X,Y position the caller passes in.
            this.Index = index;



        }
        public void Init_Parent(UI_Btn_MainPage_Lottery parent)
        {
            m_parent = parent;
        }
        /// <summary>
        /// Rebuilds the item list for one reward: old children go back to the pool first, then the
        /// reward type picks both the item component and how each item is filled.
        /// </summary>
        public void SetReward(FragmentLottery.Reward reward)
        {
            // Returning children to the pool removes them from stage, which fires each item's
            // removed-from-stage handler and clears its old hover handlers before the item is
            // reused.
            this.m_C_Item.m_C_Lottoery.m_List_Items.RemoveChildrenToPool();
            // Any exception in the switch, including an unknown reward type or a null fragment or
            // setting, is caught and replaced by one text item; items already added before the
            // throw stay in the list ahead of that fallback.
            try
            {
                Debug.Log(reward.rewardType);
                switch (reward.rewardType)
                {
                    case FragmentLottery.RewardTypes.None:
                        {
                            var item = (ILottery_CardItem)this.m_C_Item.m_C_Lottoery.m_List_Items.AddItemFromPool("ui://jsuuai76wkuk12f");
                            // The text depends on the current language: the Chinese string when
                            // the language equals "Chinese", otherwise "Thanks".
                            if (Utility.GameSystem.LocalizationSystem.LocalizationCenter.CurrentLanguage == "Chinese")
                            {
                                CardItem_SetText(item, "谢谢惠顾");
                            }
                            else
                            {
                                CardItem_SetText(item, "Thanks");
                            }

                            break;
                        }
                    case FragmentLottery.RewardTypes.EquipmentFragment:
                        {
                            var fragment = reward.equipmentFragment;
                            // Fragment length picks the item layout, e.g. a length-3 fragment uses
                            // the URL that UI_C_Lottery_Card_3_Item binds, and one item of that
                            // layout is added per entry in fragment.Items.
                            var url = LengthToItemUrl(fragment.Length);
                            foreach (var setting in fragment.Items)
                            {
                                var item = (ILottery_CardItem)this.m_C_Item.m_C_Lottoery.m_List_Items.AddItemFromPool(url);
                                CardItem_SetSetting(item, setting);
                            }
                            break;
                        }
                    case FragmentLottery.RewardTypes.SystemPluginFragment:
                        {
                            var fragment = reward.systemPluginFragment;
                            var url = LengthToItemUrl(fragment.Length);
                            foreach (var setting in fragment.Items)
                            {
                                var item = (ILottery_CardItem)this.m_C_Item.m_C_Lottoery.m_List_Items.AddItemFromPool(url);
                                CardItem_SetSetting(item, setting);
                            }
                            break;
                        }
                    case FragmentLottery.RewardTypes.CustomPlatformFragment:
                        {
                            var fragment = reward.customPlatformFragment;
                            var url = LengthToItemUrl(fragment.Length);
                            foreach (var setting in fragment.Items)
                            {
                                var item = (ILottery_CardItem)this.m_C_Item.m_C_Lottoery.m_List_Items.AddItemFromPool(url);
                                CardItem_SetSetting(item, setting);
                            }
                            break;
                        }
                    case FragmentLottery.RewardTypes.CrossReveal:
                        {
                            var item = (ILottery_CardItem)this.m_C_Item.m_C_Lottoery.m_List_Items.AddItemFromPool("ui://jsuuai76wkuk12f");
                            // Cross reveal shows the icon from the global GameSetting, and its
                            // hover handler calls the parent's cross-reveal callback instead of
                            // passing a setting.
                            var setting = Utility.SettingSystem.SettingCenter.GetSetting<GameSetting>(false);
                            CardItem_SetIcon(item, setting.CrossRevealIcon);
                            CardItem_Setting_CrossReveal(item);
                            break;
                        }
                    case FragmentLottery.RewardTypes.GameUpgrade:
                        {
                            var item = (ILottery_CardItem)this.m_C_Item.m_C_Lottoery.m_List_Items.AddItemFromPool("ui://jsuuai76wkuk12f");
                            // The upgrade's own icon is shown, and the same setting is sent to the
                            // parent on hover.
                            CardItem_SetIcon(item, reward.gameUpgradeSetting.Icon);
                            CardItem_SetSetting(item, reward.gameUpgradeSetting);
                            break;
                        }
                    case FragmentLottery.RewardTypes.GameStatus:
                        {
                            var item = (ILottery_CardItem)this.m_C_Item.m_C_Lottoery.m_List_Items.AddItemFromPool("ui://jsuuai76wkuk12f");
                            // Status rewards show only the localized name and add no hover
                            // handlers.
                            CardItem_SetText(item, reward.gameStatusSetting.GetLocalName());
                            break;
                        }
                    default:
                        // Thrown only to reach the catch block below, so an unknown type ends up
                        // as the fallback text item.
                        throw new ArgumentOutOfRangeException(nameof(reward));
                }
            }
            catch (Exception)
            {
                var item = (ILottery_CardItem)this.m_C_Item.m_C_Lottoery.m_List_Items.AddItemFromPool("ui://jsuuai76wkuk12f");
                if (Utility.GameSystem.LocalizationSystem.LocalizationCenter.CurrentLanguage == "Chinese")
                {
                    CardItem_SetText(item, "谢谢惠顾");
                }
                else
                {
                    CardItem_SetText(item, "Thanks");
                }

            }

        }

        /// <summary>
        /// Starts the open transition and returns at once; unlike Jackpot_Show it leaves the list
        /// contents unchanged.
        /// </summary>
        public void SetStateOpen()
        {
            m_Open.Play();
        }
        public void SetStateClose()
        {
            m_Close.Play();
            // Stop(true, false) jumps the just-started close transition to its end values and
            // skips its completion callback, so the card shows as closed at once instead of
            // animating.
            m_Close.Stop(true, false);
        }

        /// <summary>
        /// Lengths 1 to 4 map to the URL constants of UI_C_Lottery_Card_1_Item through
        /// UI_C_Lottery_Card_4_Item. Zero, negative or larger lengths fall back to the one-slot
        /// item, so a length-5 fragment still gets one item per entry, each in the one-slot layout.
        /// </summary>
        private string LengthToItemUrl(int length)
        {
            switch (length)
            {
                case 1:
                    return "ui://jsuuai76wkuk12f";
                case 2:
                    return "ui://jsuuai76wkuk12c";
                case 3:
                    return "ui://jsuuai76wkuk124";
                case 4:
                    return "ui://jsuuai76wkuk12a";
                default:
                    return "ui://jsuuai76wkuk12f";
            }
        }
        /// <summary>
        /// Fills an ILottery_Card's own list with items of its ItemURL, one per fragment entry,
        /// after returning old children to the pool; the two overloads differ only in fragment
        /// type.
        /// </summary>
        private void Card_SetFragment(ILottery_Card card, EquipmentFragment fragment)
        {
            card.List_Item.RemoveChildrenToPool();
            foreach (var setting in fragment.Items)
            {
                var item = (ILottery_CardItem)card.List_Item.AddItemFromPool(card.ItemURL);
                CardItem_SetSetting(item, setting);
            }
        }
        private void Card_SetFragment(ILottery_Card card, SystemPluginFragment fragment)
        {
            card.List_Item.RemoveChildrenToPool();
            foreach (var setting in fragment.Items)
            {
                var item = (ILottery_CardItem)card.List_Item.AddItemFromPool(card.ItemURL);
                CardItem_SetSetting(item, setting);
            }
        }
        /// <summary>
        /// Shows the equipment icon, plays the equip transition and binds hover so the parent
        /// receives this setting.
        /// </summary>
        private void CardItem_SetSetting(ILottery_CardItem cardItem, EquipmentSetting setting)
        {
            var icon = setting.Icon;
            cardItem.Loader_Icon.visible = true;
            cardItem.Loader_Icon.url = ResourceManager.Inst.GetTextureUrl(icon);
            cardItem.Transition_Equip.Play();
            var itemUI = (GObject)cardItem;
            // Handlers are cleared before adding because pooled items keep their listeners;
            // without the clear, a reused item would report both its old and its new setting on
            // hover.
            itemUI.onRollOver.Clear();
            itemUI.onRollOver.Add(() =>
            {
                this.m_parent.OnRollOverItem(setting);
            });
            itemUI.onRollOut.Clear();
            itemUI.onRollOut.Add(() =>
            {
                this.m_parent.OnRollOutItem();
            });
            // Clears the hover handlers when the item leaves the stage, for example during
            // RemoveChildrenToPool at the start of the next SetReward.
            itemUI.onRemovedFromStage.Add(() =>
            {
                itemUI.onRollOver.Clear();
                itemUI.onRollOut.Clear();
            });
        }

        /// <summary>
        /// Plays the plugin transition and writes the localized plugin name, without setting icon
        /// or text visibility directly.
        /// </summary>
        private void CardItem_SetSetting(ILottery_CardItem cardItem, SystemPluginSetting setting)
        {
            cardItem.Transition_Plugin.Play();
            cardItem.Text_PluginName.text = setting.GetLocalName();
            var itemUI = (GObject)cardItem;
            itemUI.onRollOver.Clear();
            itemUI.onRollOver.Add(() =>
            {
                this.m_parent.OnRollOverItem(setting);
            });
            itemUI.onRollOut.Clear();
            itemUI.onRollOut.Add(() =>
            {
                this.m_parent.OnRollOutItem();
            });
            itemUI.onRemovedFromStage.Add(() =>
            {
                itemUI.onRollOver.Clear();
                itemUI.onRollOut.Clear();
            });
        }
        /// <summary>
        /// Only wires hover events; SetReward sets the upgrade icon through CardItem_SetIcon before
        /// calling this.
        /// </summary>
        private void CardItem_SetSetting(ILottery_CardItem cardItem, GameUpgradeSetting setting)
        {
            var itemUI = (GObject)cardItem;
            itemUI.onRollOver.Clear();
            itemUI.onRollOver.Add(() =>
            {
                this.m_parent.OnRollOverItem(setting);
            });
            itemUI.onRollOut.Clear();
            itemUI.onRollOut.Add(() =>
            {
                this.m_parent.OnRollOutItem();
            });
            itemUI.onRemovedFromStage.Add(() =>
            {
                itemUI.onRollOver.Clear();
                itemUI.onRollOut.Clear();
            });
        }
        private void CardItem_SetSetting(ILottery_CardItem cardItem, CustomPlatformMaterialSetting setting)
        {
            var itemUI = (GObject)cardItem;
            itemUI.onRollOver.Clear();
            itemUI.onRollOver.Add(() =>
            {
                this.m_parent.OnRollOverItem(setting);
            });
            itemUI.onRollOut.Clear();
            itemUI.onRollOut.Add(() =>
            {
                this.m_parent.OnRollOutItem();
            });
            itemUI.onRemovedFromStage.Add(() =>
            {
                itemUI.onRollOver.Clear();
                itemUI.onRollOut.Clear();
            });

        }
        /// <summary>
        /// Same hover wiring as the setting overloads, but rolling over calls the parent's
        /// cross-reveal callback, which takes no argument.
        /// </summary>
        private void CardItem_Setting_CrossReveal(ILottery_CardItem cardItem)
        {
            var itemUI = (GObject)cardItem;
            itemUI.onRollOver.Clear();
            itemUI.onRollOver.Add(() =>
            {
                this.m_parent.OnRollOverItem_CrossReveal();
            });
            itemUI.onRollOut.Clear();
            itemUI.onRollOut.Add(() =>
            {
                this.m_parent.OnRollOutItem();
            });
            itemUI.onRemovedFromStage.Add(() =>
            {
                itemUI.onRollOver.Clear();
                itemUI.onRollOut.Clear();
            });

        }

        /// <summary>
        /// Text-only display: hides the icon and the plugin background, shows the text field, then
        /// sets its text.
        /// </summary>
        private void CardItem_SetText(ILottery_CardItem cardItem, string text)
        {
            cardItem.Loader_Icon.visible = false;
            cardItem.Text_PluginName.visible = true;
            cardItem.Img_PluginBackground.visible = false;
            cardItem.Text_PluginName.text = text;
        }
        /// <summary>
        /// Icon-only display: hides the text and plugin background, then loads the texture through
        /// the URL that ResourceManager returns for it.
        /// </summary>
        private void CardItem_SetIcon(ILottery_CardItem cardItem, Texture2D icon)
        {
            cardItem.Loader_Icon.visible = true;
            cardItem.Text_PluginName.visible = false;
            cardItem.Img_PluginBackground.visible = false;
            cardItem.Loader_Icon.url = ResourceManager.Inst.GetTextureUrl(icon);
        }


        public void Jackpot_Show(FragmentLottery.Reward reward)
        {
            // The list is rebuilt inside the close transition's completion callback, so the old
            // reward stays visible until the card has closed, and the new one first appears as the
            // open transition plays.
            this.m_Close.Play(() =>
            {
                this.SetReward(reward);
                this.m_Open.Play();
            });
        }

    }
}
