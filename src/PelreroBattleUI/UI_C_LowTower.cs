/*
 * Wraps the low tower component and fills its icon loader and name text from either a recipe slot
 * setting or a construct setting, or resets both to a placeholder. ConstructFromXML caches the
 * controller, two loaders, text, image and four transitions by index. The set and clear methods
 * only change the tower loader and the text field.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;

namespace PelreroBattleUI
{
    public class UI_C_LowTower : GComponent
    {
        public Controller m_Type;
        public GLoader m_Loader_Tower;
        public GLoader m_Loader_Tower_Compatibility;
        public GTextField m_n20;
        public GImage m_n27;
        public Transition m_Have;
        public Transition m_NoHave;
        public Transition m_ShowTip;
        public Transition m_HideTip;
        public const string URL = "ui://rkteh6xhtmr3126";

        public static UI_C_LowTower CreateInstance()
        {
            return (UI_C_LowTower)UIPackage.CreateObject("PelreroBattleUI", "C_LowTower");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Type = GetControllerAt(0);
            m_Loader_Tower = (GLoader)GetChildAt(0);
            m_Loader_Tower_Compatibility = (GLoader)GetChildAt(1);
            m_n20 = (GTextField)GetChildAt(2);
            m_n27 = (GImage)GetChildAt(3);
            m_Have = GetTransitionAt(0);
            m_NoHave = GetTransitionAt(1);
            m_ShowTip = GetTransitionAt(2);
            m_HideTip = GetTransitionAt(3);
        }

        //设置/清空 低级炮塔UI(根据不同类型重载)
        public void SetLowTower(RecipeSlotSetting setting) 
        {
            // The icon name is first turned into a texture URL by the resource manager, and the
            // loader is then given that URL rather than a texture.
            m_Loader_Tower.url = Pelrero.ResourceManager.Inst.GetTextureUrl(setting.GetIcon());
            m_n20.text = setting.GetName();
        }
        public void SetLowTower (ConstructSetting setting) 
        {
            m_Loader_Tower.url = Pelrero.ResourceManager.Inst.GetTextureUrl(setting.Icon);
            // For a construct setting the label comes from the turret's short localized name,
            // while the recipe overload uses the setting's own name.
            m_n20.text = setting.TurretSetting.GetLocalShortName();
        }
        public void ClearLowTower () 
        {
            m_Loader_Tower.texture = null;
            m_n20.text = "?";
        }
    }
}
