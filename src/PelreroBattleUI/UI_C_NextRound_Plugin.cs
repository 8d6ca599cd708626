/*
 * Fills a pooled list with the battle's active system plugin effects. UpdateUIOwnEffect returns
 * all current items to the pool, then adds one fragment item per entry in
 * Battle.SystemPluginLogic.ActiveEffects, in enumeration order, and hands each one its Setting.
 */
using FairyGUI;


namespace PelreroBattleUI
{
    public class UI_C_NextRound_Plugin : GComponent
    {
        public GList m_List_Plugin;

        public const string URL = "ui://rkteh6xhaverk";

        public static UI_C_NextRound_Plugin CreateInstance()
        {
            return (UI_C_NextRound_Plugin)UIPackage.CreateObject("PelreroBattleUI", "C_NextRound_Plugin");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);

            m_List_Plugin = (GList)base.GetChildAt(0);
        }

        Pelrero.Gameplay.Battle Battle => Main.Battle;

        public void UpdateUIOwnEffect()
        {
            // Rebuilding the whole list on each call keeps it matching the active effects,
            // including when effects expire or when there are none left.
            m_List_Plugin.RemoveChildrenToPool();
            foreach (var item in Battle.SystemPluginLogic.ActiveEffects)
            {
                UI_C_FragmentItem_Plugin_Pos child = (UI_C_FragmentItem_Plugin_Pos)m_List_Plugin.AddItemFromPool(UI_C_FragmentItem_Plugin_Pos.URL);
                child.SetSetting(item.Setting);
            }
        }
    }
}
