/*
 * Binds the equipment slot button to its FairyGUI component and fills it from an EquipmentSetting.
 * ConstructFromXML wires the controllers, children and transitions by index. SetEquipmentSetting
 * stores the setting and copies its local name and icon into both the main and the shadow copies.
 * SetHovelEvent attaches RollOver_ShowMessage and RollOut_HideMessage, which push an Equipment for
 * the stored setting to the main battle view and pop it again. SetEquipmentSetting must therefore
 * run before the pointer can enter the slot.
 */
using FairyGUI;
using UnityEngine;
using Utility.SettingSystem;
using Pelrero.EquipmentSystem;

namespace PelreroBattleUI
{
    using FairyGUI;
    using FairyGUI.Utils;
    using UnityEngine;
    
    using Pelrero;
    
    using Pelrero.Gameplay;

    public class UI_C_FragmentItem_Equip : GButton
    {
        public Controller m_button;
        public Controller m_State;
        public GGraph m_n68;
        public GGraph m_n55;
        public UI_C_FragmentItem_Equip_Line m_n67;
        public GTextField m_Text_Name_Shadow;
        public GTextField m_Text_Name;
        public GLoader m_Loader_Icon_Shadow;
        public GLoader m_Loader_Icon;
        public GGraph m_n64_Shadow;
        public GGraph m_n64;
        public GTextField m_j65_Shadow;
        public GTextField m_n65;
        public GTextField m_Text_Name_Lock_Shadow;
        public GTextField m_Text_Name_Lock;
        public Transition m_Get;
        public Transition m_UpToOver;
        public Transition m_OverToUp;
        public Transition m_UnLock;
        public Transition m_Lock;
        public Transition m_Next;
        /// <summary>
        /// Package resource address of this component; the fragment panel passes it to
        /// AddItemFromPool to get or create slots of this type.
        /// </summary>
        public const string URL = "ui://rkteh6xhago41t";

        public static UI_C_FragmentItem_Equip CreateInstance()
        {
            // The cast succeeds only when the package component is bound to this class in
            // FairyGUI; otherwise it throws InvalidCastException.
            return (UI_C_FragmentItem_Equip)UIPackage.CreateObject("PelreroBattleUI", "C_FragmentItem_Equip");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base call builds the children, controllers and transitions first. The index
            // lookups below follow the component's order in the package, so reordering it there
            // breaks these casts.
            base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
            m_State = GetControllerAt(1);
            m_n68 = (GGraph)GetChildAt(0);
            m_n55 = (GGraph)GetChildAt(1);
            m_n67 = (UI_C_FragmentItem_Equip_Line)GetChildAt(2);
            m_Text_Name_Shadow = (GTextField)GetChildAt(3);
            m_Text_Name = (GTextField)GetChildAt(4);
            m_Loader_Icon_Shadow = (GLoader)GetChildAt(5);
            m_Loader_Icon = (GLoader)GetChildAt(6);
            m_n64_Shadow = (GGraph)GetChildAt(7);
            m_n64 = (GGraph)GetChildAt(8);
            m_j65_Shadow = (GTextField)GetChildAt(9);
            m_n65 = (GTextField)GetChildAt(10);
            m_Text_Name_Lock_Shadow = (GTextField)GetChildAt(11);
            m_Text_Name_Lock = (GTextField)GetChildAt(12);
            m_Get = GetTransitionAt(0);
            m_UpToOver = GetTransitionAt(1);
            m_OverToUp = GetTransitionAt(2);
            m_UnLock = GetTransitionAt(3);
            m_Lock = GetTransitionAt(4);
            m_Next = GetTransitionAt(5);
        }

        /// <summary>
        /// Set by SetEquipmentSetting and read by RollOver_ShowMessage; it stays null until the
        /// first call.
        /// </summary>
        EquipmentSetting m_setting;
        /// <summary>
        /// 设置装备使用设定
        /// </summary>
        /// <param name="setting"></param>
        public void SetEquipmentSetting(EquipmentSetting setting)
        {
            m_setting = setting;
            m_Text_Name.text = m_setting.GetLocalName();
            m_Text_Name_Shadow.text = m_setting.GetLocalName();
            // With no icon, the two loaders keep whatever URL they held before, which matters when
            // the slot is reused from a pool.
            if (m_setting.Icon!=null)
            {
                m_Loader_Icon.url = ResourceManager.Inst.GetTextureUrl(m_setting.Icon);
                m_Loader_Icon_Shadow.url = ResourceManager.Inst.GetTextureUrl(m_setting.Icon);
            }
        }
        /// <summary>
        /// 为该框体添加滑动事件
        /// </summary>
        public void SetHovelEvent()
        {
            // Clearing first leaves one handler of each kind, even though the panel calls this on
            // every list rebuild.
            onRollOver.Clear();
            onRollOut.Clear();
            onRollOver.Add(RollOver_ShowMessage);
            onRollOut.Add(RollOut_HideMessage);
        }
        /// <summary>
        /// 滑动鼠标时显示的装备信息
        /// </summary>
        public void RollOver_ShowMessage()
        {
            // Gets an Equipment instance for the stored setting and pushes it to the battle view
            // with this slot, the same argument RollOut_HideMessage passes to pop it.
            Equipment equipmentExample = Main.Battle.EquipmentLogic.GetExampleBySetting(m_setting);
            Debug.Log(m_setting.ShowName);
            UICenter.View_Battle_Main.EquipmentMessage_Push(this, equipmentExample, 1);
        }
        /// <summary>
        /// 滑动鼠标离开时时显示的装备信息
        /// </summary>
        public void RollOut_HideMessage()
        {
            UICenter.View_Battle_Main.EquipmentMessage_Pop(this);
        }
    }
}
