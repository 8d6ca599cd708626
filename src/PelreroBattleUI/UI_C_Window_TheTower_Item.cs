/*
 * Binds a turret item button for the turret dialog and fills it from a Turret through
 * SetTurretItem. It shows the construct's icon and the turret's short localized name, and switches
 * m_IsOnGrid by whether the construct is placed on the grid. It also rebuilds a list of mod icons,
 * whose hover writes the mod's localized name and description into the battle view's tooltip. The
 * m_Type controller is left to the dialog, which uses it as the selection mark.
 */
using FairyGUI;
using UnityEngine;
using Pelrero.TurretSystem;
using Utility;
using Pelrero;
using Pelrero.EquipmentSystem;
using Pelrero.GridSystem;

namespace PelreroBattleUI
{
    public class UI_C_Window_TheTower_Item : GButton
    {
        public Controller m_button;
        public Controller m_Type;
        public Controller m_IsOnGrid;
        public GGraph m_n13;
        public GGraph m_n11;
        public GTextField m_n12;
        public GGraph m_n9;
        public GLoader m_Loader_Tower;
        public GGraph m_Img_BackGround;
        public GTextField m_Text_Name;
        public GList m_List_Prefixs;
        public UI_C_Window_Equipmengt_Item_Line m_n10;
        public GGraph m_n15;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_Null;
        public Transition m_Put;
        public Transition m_True;
        public Transition m_False;
        public const string URL = "ui://rkteh6xhf39i163";

        public static UI_C_Window_TheTower_Item CreateInstance()
        {
            return (UI_C_Window_TheTower_Item)UIPackage.CreateObject("PelreroBattleUI", "C_Window_TheTower_Item");
        }

        /// <summary>
        /// Controllers, children and transitions are bound by position, so these indices have to
        /// track the package layout.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_Type = GetControllerAt(1);
            m_IsOnGrid = GetControllerAt(2);
            m_n13 = (GGraph)GetChildAt(0);
            m_n11 = (GGraph)GetChildAt(1);
            m_n12 = (GTextField)GetChildAt(2);
            m_n9 = (GGraph)GetChildAt(3);
            m_Loader_Tower = (GLoader)GetChildAt(4);
            m_Img_BackGround = (GGraph)GetChildAt(5);
            m_Text_Name = (GTextField)GetChildAt(6);
            m_List_Prefixs = (GList)GetChildAt(7);
            m_n10 = (UI_C_Window_Equipmengt_Item_Line)GetChildAt(8);
            m_n15 = (GGraph)GetChildAt(9);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            m_DownToOver = GetTransitionAt(3);
            m_DownToUp = GetTransitionAt(4);
            m_Null = GetTransitionAt(5);
            m_Put = GetTransitionAt(6);
            m_True = GetTransitionAt(7);
            m_False = GetTransitionAt(8);
        }

        /// <summary>
        /// Safe to call again on a recycled item: the icon, name and grid state are overwritten,
        /// and the mod list is rebuilt from scratch.
        /// </summary>
        public void SetTurretItem(Turret turret)
        {
            // Returns the icons to the pool before refilling, so a turret with three mods shows
            // exactly three icons even if the item showed more before.
            void ReloadPrefix()
            {
                m_List_Prefixs.RemoveChildrenToPool();
                foreach (var mod in turret.Mods)
                {
                    var item = (UI_C_TowerMessage_Prefix_Item_Icon)m_List_Prefixs.AddItemFromPool("ui://rkteh6xhfgp6b20b");
                    item.m_Loader_Icon.url = ResourceManager.Inst.GetTextureUrl(mod.Setting.Icon);
                    // A pooled icon may still carry the hover handler of another mod, so the
                    // handler is cleared first. The lambda captures this iteration's mod.
                    item.onRollOver.Clear();
                    item.onRollOver.Add(() =>
                    {
                        UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Title("val", mod.Setting.GetLocalName());
                        UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content("val", mod.Setting.GetLocalDescription());
                    });
                }
            }

            // The icon comes from the construct's setting, while the name comes from the turret's
            // setting.
            m_Loader_Tower.url = ResourceManager.Inst.GetTextureUrl(turret.construct.Setting.Icon);
            m_Text_Name.text = turret.Setting.GetLocalShortName();

            // Index 0 of m_IsOnGrid marks a construct placed on the grid; index 1 marks one that
            // is not.
            if (turret.construct.IsOnGrid)
            {
                m_IsOnGrid.SetSelectedIndex(0);
            }
            else
            {
                m_IsOnGrid.SetSelectedIndex(1);
            }
            ReloadPrefix();
        }
    }
}
