/*
 * A pooled button showing one built tower: its icon, short name, and a row of icons for the mods
 * on its turret, each filling the shared battle tooltip on hover. ConstructFromXML binds two
 * controllers, eight children and twelve transitions by index. SetItem then takes the icon from
 * the construct's setting and the name and mods from its turret. SetItem may be called again on
 * the same item, since it empties the mod row before refilling it.
 */
using Pelrero.ConstructSystem;
using FairyGUI;
using FairyGUI.Utils;
using Utility.GameSystem.LocalizationSystem;
using Pelrero.TurretSystem;

/** This is an automatically generated class by FairyGUI. Please do not modify it. **/

namespace PelreroBattleUI
{
    public class UI_C_Materials_TheTower_Item : GButton
    {
        public Controller m_button;
        public Controller m_Type;
        public GGraph m_n12;
        public GGraph m_n9;
        public UI_C_Tip m_C_Tip;
        public GGraph m_Img_BackGround;
        public GLoader m_Loader_Tower;
        public GTextField m_Text_Name;
        public UI_C_Window_Equipmengt_Item_Line m_n10;
        public GList m_n14;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_OverToDown;
        public Transition m_DownToOver;
        public Transition m_DownToUp;
        public Transition m_Null;
        public Transition m_Put;
        public Transition m_NotPlaced;
        public Transition m_Placed;
        public Transition m_Init;
        public Transition m_ShowMarimo;
        public Transition m_HideMarimo;
        public const string URL = "ui://rkteh6xhby9qb1q0";

        public static UI_C_Materials_TheTower_Item CreateInstance()
        {
            return (UI_C_Materials_TheTower_Item)UIPackage.CreateObject("PelreroBattleUI", "C_Materials_TheTower_Item");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            // Indices must follow the component's layout order; a reordered child either throws on
            // the cast or binds the wrong field.
            m_button = GetControllerAt(0);
            m_Type = GetControllerAt(1);
            m_n12 = (GGraph)GetChildAt(0);
            m_n9 = (GGraph)GetChildAt(1);
            m_C_Tip = (UI_C_Tip)GetChildAt(2);
            m_Img_BackGround = (GGraph)GetChildAt(3);
            m_Loader_Tower = (GLoader)GetChildAt(4);
            m_Text_Name = (GTextField)GetChildAt(5);
            m_n10 = (UI_C_Window_Equipmengt_Item_Line)GetChildAt(6);
            m_n14 = (GList)GetChildAt(7);
            m_UpToOver = GetTransitionAt(0);
            m_OverToUp = GetTransitionAt(1);
            m_OverToDown = GetTransitionAt(2);
            m_DownToOver = GetTransitionAt(3);
            m_DownToUp = GetTransitionAt(4);
            m_Null = GetTransitionAt(5);
            m_Put = GetTransitionAt(6);
            m_NotPlaced = GetTransitionAt(7);
            m_Placed = GetTransitionAt(8);
            m_Init = GetTransitionAt(9);
            m_ShowMarimo = GetTransitionAt(10);
            m_HideMarimo = GetTransitionAt(11);
        }

        /// <summary>
        /// Expects construct and its Turret to be non-null, since both are dereferenced without
        /// checks.
        /// </summary>
        public void SetItem(Pelrero.ConstructSystem.Construct construct)
        {
            Turret turret = construct.Turret;
            ConstructSetting towerSetting = construct.Setting;
            TurretSetting turretSetting = construct.Turret.Setting;

            m_Loader_Tower.url = Pelrero.ResourceManager.Inst.GetTextureUrl(towerSetting.Icon);
            m_Text_Name.text = turretSetting.GetLocalShortName();

            // Returns the previous mod icons to the list's pool so the row shows only this
            // turret's mods; a turret with no mods leaves the row empty.
            m_n14.RemoveChildrenToPool();
            foreach (var mod in turret.Mods)
            {
                // The pooled resource must be a UI_C_TowerMessage_Prefix_Item_Icon, or the cast
                // throws.
                var item = (UI_C_TowerMessage_Prefix_Item_Icon)m_n14.AddItemFromPool("ui://rkteh6xhfgp6b20b");
                item.m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(mod.Setting.Icon);
                // A pooled icon can still carry the rollover handler from its previous use;
                // clearing first leaves exactly one handler, so hovering shows only this mod.
                item.onRollOver.Clear();
                // The lambda captures this iteration's mod, so each icon writes its own mod's
                // localized name and description into the tooltip's "val" variables.
                item.onRollOver.Add(() =>
                {
                    UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Title("val", mod.Setting.GetLocalName());
                    UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content("val", mod.Setting.GetLocalDescription());
                });
            }
        }
    }
}
