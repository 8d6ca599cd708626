/*
 * Declares the battle fragment panel component and binds its three lists, background, tab list and
 * two lock overlay buttons by child index after the base construction; the panel's behaviour is in
 * the Logic part of the partial class.
 */
using FairyGUI;
using Utility;
using Utility.SettingSystem;
using Pelrero;
using Pelrero.Gameplay;
using Pelrero.TurretSystem;

namespace PelreroBattleUI
{
    /// <summary>
    /// 战斗区域界面的控制类
    /// </summary>
    public partial class UI_C_FragmentPanel : GComponent
    {
        public GList m_List_Equips;
        public GList m_List_Level;
        public GList m_List_PlugIn;
        public GGraph m_Img_BackGround;
        public GList m_List_Fragment_Btns;
        public UI_Btn_Fragment_Unable m_Btn_LevelEffect_Unable;
        public UI_Btn_Fragment_Unable m_Btn_Plugin_Unable;
        public const string URL = "ui://rkteh6xhago41v";
        /// <summary>
        /// Shortcut to Main.Battle, read again on every access by the list builders.
        /// </summary>
        public Pelrero.Gameplay.Battle Battle { get { return Main.Battle; } }

        /// <summary>
        /// These values match the literal m_State page numbers that UpdateUIEquipList sets on
        /// equipment slots.
        /// </summary>
        const int State_Lock = 0;
        const int State_Unlock = 1;
        const int State_Get = 2;
        const int State_Next = 3;

        public static UI_C_FragmentPanel CreateInstance()
        {
            return (UI_C_FragmentPanel)UIPackage.CreateObject("PelreroBattleUI", "C_FragmentPanel");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_List_Equips = (GList)GetChildAt(0);
            m_List_Level = (GList)GetChildAt(1);
            m_List_PlugIn = (GList)GetChildAt(2);
            m_Img_BackGround = (GGraph)GetChildAt(3);
            m_List_Fragment_Btns = (GList)GetChildAt(4);
            m_Btn_LevelEffect_Unable = (UI_Btn_Fragment_Unable)GetChildAt(5);
            m_Btn_Plugin_Unable = (UI_Btn_Fragment_Unable)GetChildAt(6);
        }
    }
}
