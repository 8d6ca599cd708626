/*
 * Builds the supply-level probability display: five bars whose widths follow the level weights of
 * a SupplyLevelSetting, five percentage labels, and a roll-over tooltip with the current and next
 * level's percentages. SetAll draws the battle's current level at once, while UpgradeTransition
 * loads a given level's target values into the m_Upgrade transition and plays it. Both call Init
 * first, which refills the shared bar and label lists in level order and re-registers the tooltip
 * handlers. GetBarLength writes to those labels, so it must run after Init. Weights are looked up
 * in the setting center by the level number as a string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelreroBattleUI
{
    public class UI_C_Supply_LevelProp : global::FairyGUI.GComponent
    {
        /// <summary>
        /// Hover target for the tooltip; Init_Tooltip registers its roll-over handlers on this
        /// graph.
        /// </summary>
        public global::FairyGUI.GGraph m_Supply_LevelProp;
        public global::FairyGUI.GGraph m_n25;
        public global::FairyGUI.GGraph m_n27;
        public global::FairyGUI.GGraph m_n28;
        public global::FairyGUI.GGraph m_n29;
        public global::FairyGUI.GGraph m_n30;
        public global::FairyGUI.GTextField m_Text_Level_1;
        public global::FairyGUI.GTextField m_Text_Level_2;
        public global::FairyGUI.GTextField m_Text_Level_3;
        /// <summary>
        /// Child 9 is the level-5 label and child 10 the level-4 label; Init still adds them to
        /// strList in level order, so strList[3] is level 4.
        /// </summary>
        public global::FairyGUI.GTextField m_Text_Level_5;
        public global::FairyGUI.GTextField m_Text_Level_4;
        public global::FairyGUI.GTextField m_Text_Level_1_action;
        public global::FairyGUI.GTextField m_Text_Level_2_action;
        public global::FairyGUI.GTextField m_Text_Level_3_action;
        public global::FairyGUI.GTextField m_Text_Level_4_action;
        public global::FairyGUI.GTextField m_Text_Level_5_action;
        /// <summary>
        /// Upgrade animation; its labelled items End1 to End5, with _Size, _Value and _Text
        /// suffixes, receive the target values before each play.
        /// </summary>
        public global::FairyGUI.Transition m_Upgrade;
        public const string URL = "ui://rkteh6xhmagzb1yh";

        public static UI_C_Supply_LevelProp CreateInstance()
        {
            return (UI_C_Supply_LevelProp)global::FairyGUI.UIPackage.CreateObject("PelreroBattleUI", "C_Supply_LevelProp");
        }

        public override void ConstructFromXML(global::FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // Children are bound by position in the package layout, so each cast depends on the
            // child order set in the editor.
            m_Supply_LevelProp = (global::FairyGUI.GGraph)GetChildAt(0);
            m_n25 = (global::FairyGUI.GGraph)GetChildAt(1);
            m_n27 = (global::FairyGUI.GGraph)GetChildAt(2);
            m_n28 = (global::FairyGUI.GGraph)GetChildAt(3);
            m_n29 = (global::FairyGUI.GGraph)GetChildAt(4);
            m_n30 = (global::FairyGUI.GGraph)GetChildAt(5);
            m_Text_Level_1 = (global::FairyGUI.GTextField)GetChildAt(6);
            m_Text_Level_2 = (global::FairyGUI.GTextField)GetChildAt(7);
            m_Text_Level_3 = (global::FairyGUI.GTextField)GetChildAt(8);
            m_Text_Level_5 = (global::FairyGUI.GTextField)GetChildAt(9);
            m_Text_Level_4 = (global::FairyGUI.GTextField)GetChildAt(10);
            m_Text_Level_1_action = (global::FairyGUI.GTextField)GetChildAt(11);
            m_Text_Level_2_action = (global::FairyGUI.GTextField)GetChildAt(12);
            m_Text_Level_3_action = (global::FairyGUI.GTextField)GetChildAt(13);
            m_Text_Level_4_action = (global::FairyGUI.GTextField)GetChildAt(14);
            m_Text_Level_5_action = (global::FairyGUI.GTextField)GetChildAt(15);
            m_Upgrade = GetTransitionAt(0);
        }

        /// <summary>
        /// Aliases that map the numbered graphs to levels 1 to 5; Init adds them to barList in this
        /// order.
        /// </summary>
        private global::FairyGUI.GGraph m_bar_level1 => m_n25;
        private global::FairyGUI.GGraph m_bar_level2 => m_n27;
        private global::FairyGUI.GGraph m_bar_level3 => m_n28;
        private global::FairyGUI.GGraph m_bar_level4 => m_n29;
        private global::FairyGUI.GGraph m_bar_level5 => m_n30;

        /// <summary>
        /// Indexed 0 to 4 for levels 1 to 5; empty until Init runs, and rebuilt by every Init call.
        /// </summary>
        private List<global::FairyGUI.GGraph> barList = new List<global::FairyGUI.GGraph>();
        private List<global::FairyGUI.GTextField> strList = new List<global::FairyGUI.GTextField>();
        private Pelrero.Gameplay.Battle Battle => Main.Battle;
        
        /// <summary>
        /// Redraws at the battle's current supply level without animation: Init fills the lists,
        /// GetBarLength also rewrites the percentage labels, then the widths are applied.
        /// </summary>
        public void SetAll()
        {
            Init();
            List<float> length = GetBarLength(Battle.SupplyLevel);
            SetBarLength(length);
        }

        /// <summary>
        /// The setting lookup guards the call: when the level has no setting, nothing changes and
        /// no transition plays, because GetBarLength and GetWeightsList read LevelWeights from that
        /// setting.
        /// </summary>
        public void UpgradeTransition(int level)
        {
            if (Battle.SupplyLevel_GetSetting(level) == null)
            {
                return;
            }
            // Init must come before GetBarLength, which writes to strList; Init_Tooltip inside it
            // uses the battle's current level, not the level argument.
            Init();
            // Besides returning the widths, this call sets the static percentage labels to the new
            // level's values right away, before the transition plays.
            List<float> newLength = GetBarLength(level);
            List<float> weightsList = GetWeightsList(level);
            // Each bar's new width is passed as the first value of its labelled transition item,
            // with a fixed second value per label.
            m_Upgrade.SetValue("End1", newLength[0], 2);
            m_Upgrade.SetValue("End2", newLength[1], 2);
            m_Upgrade.SetValue("End3", newLength[2], 2);
            m_Upgrade.SetValue("End4", newLength[3], 2);
            m_Upgrade.SetValue("End5", newLength[4], 2);
            m_Upgrade.SetValue("End1_Size", newLength[0], 32);
            m_Upgrade.SetValue("End2_Size", newLength[1], 32);
            m_Upgrade.SetValue("End3_Size", newLength[2], 32);
            m_Upgrade.SetValue("End4_Size", newLength[3], 32);
            m_Upgrade.SetValue("End5_Size", newLength[4], 32);
            // These percentages come from GetWeightsList, whose sum includes index 0 of
            // LevelWeights, and the format puts a space before the number, e.g. 0.3 gives " 30%".
            m_Upgrade.SetValue("End1_Value", string.Format("{0: 0}%", weightsList[1] * 100));
            m_Upgrade.SetValue("End2_Value", string.Format("{0: 0}%", weightsList[2] * 100));
            m_Upgrade.SetValue("End3_Value", string.Format("{0: 0}%", weightsList[3] * 100));
            m_Upgrade.SetValue("End4_Value", string.Format("{0: 0}%", weightsList[4] * 100));
            m_Upgrade.SetValue("End5_Value", string.Format("{0: 0}%", weightsList[5] * 100));
            m_Upgrade.SetValue("End1_Text", string.Format("{0: 0}%", weightsList[1] * 100));
            m_Upgrade.SetValue("End2_Text", string.Format("{0: 0}%", weightsList[2] * 100));
            m_Upgrade.SetValue("End3_Text", string.Format("{0: 0}%", weightsList[3] * 100));
            m_Upgrade.SetValue("End4_Text", string.Format("{0: 0}%", weightsList[4] * 100));
            m_Upgrade.SetValue("End5_Text", string.Format("{0: 0}%", weightsList[5] * 100));
            m_Upgrade.Play();
        }

        /// <summary>
        /// Clearing before adding keeps exactly five entries in each list when Init is called
        /// again, instead of appending duplicates.
        /// </summary>
        public void Init()
        {
            barList.Clear();
            strList.Clear();
            barList.Add(m_bar_level1);
            barList.Add(m_bar_level2);
            barList.Add(m_bar_level3);
            barList.Add(m_bar_level4);
            barList.Add(m_bar_level5);
            strList.Add(m_Text_Level_1);
            strList.Add(m_Text_Level_2);
            strList.Add(m_Text_Level_3);
            strList.Add(m_Text_Level_4);
            strList.Add(m_Text_Level_5);
            Init_Tooltip();
        }

        /// <summary>
        /// Returns five bar widths for levels 1 to 5 from LevelWeights[1..5]; index 0 is not read.
        /// Zero-weight bars get a fixed 40, and the other bars share what is left of 500 in
        /// proportion to their weight. Example: weights 5,3,2,0,0 give zeroWeights 2, sum 10, bar
        /// (500-80)/10 = 42, widths 210,126,84,40,40.
        /// </summary>
        public List<float> GetBarLength(int level)
        {
            List<float> result = new List<float>();
            var config = Utility.SettingSystem.SettingCenter.GetSetting<Pelrero.Gameplay.SupplyLevelSetting>(level.ToString()).LevelWeights;
            int zeroWeights = 0;
            float sumWeights = 0;
            for (int i = 1; i <= 5; i++)
            {
                if (config[i] == 0)
                {
                    zeroWeights++;
                }

                sumWeights += config[i];
            }

            // Width per unit of weight after 40 is reserved for each zero-weight bar.
            float bar = (500f - zeroWeights * 40f) / sumWeights;
            for (int i = 0; i < 5; i++)
            {
                float length = (float)(bar * config[i + 1]);
                // Math.Max also raises any nonzero weight whose share is under 40 to 40, so the
                // widths can then add up to more than 500.
                result.Add(Math.Max(length, 40f));
                // Side effect: the label divides by the sum of entries 1 to 5 only and rounds to a
                // whole percent, e.g. 5 of 10 gives "50%"; strList must already be filled by Init.
                strList[i].text = ((config[i + 1] / sumWeights) * 100).ToString("0") + "%";
            }
            
            return result;
        }

        /// <summary>
        /// Applies the widths in barList order; Init must have run, and result needs at least five
        /// entries.
        /// </summary>
        public void SetBarLength(List<float> result)
        {
            for (int i = 0; i < 5; i++)
            {
                barList[i].width = result[i];
            }
        }

        /// <summary>
        /// Divides each LevelWeights entry by the sum of all entries, index 0 included, so the
        /// result is as long as LevelWeights and callers read indices 1 to 5.
        /// </summary>
        public List<float> GetWeightsList(int level)
        {
            var config = Utility.SettingSystem.SettingCenter
                .GetSetting<Pelrero.Gameplay.SupplyLevelSetting>(level.ToString()).LevelWeights;
            List<float> result = new List<float>();
            float sumWeights = config.Sum();
            foreach (var VARIABLE in config)
            {
                result.Add((VARIABLE / sumWeights));
            }

            return result;
        }

        public void Init_Tooltip()
        {
            // The percentages are computed once here and captured by the handlers, so the tooltip
            // shows the level that was current at the last Init, not at roll-over time.
            var possibilityList = GetWeightsList(Battle.SupplyLevel);
            // Clearing first keeps repeated Init calls from stacking handlers; both handlers added
            // below run on each roll-over.
            m_Supply_LevelProp.onRollOver.Clear();
            m_Supply_LevelProp.onRollOver.Add(() =>
            {
                // Truncates to a whole percent and right-aligns it in three characters, e.g. 0.305
                // becomes " 30".
                UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content(
                    "level1", string.Format($"{(int)(possibilityList[1] * 100),3}"));
                UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content(
                    "level2", string.Format($"{(int)(possibilityList[2] * 100),3}"));
                UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content(
                    "level3", string.Format($"{(int)(possibilityList[3] * 100),3}"));
                UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content(
                    "level4", string.Format($"{(int)(possibilityList[4] * 100),3}"));
                UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content(
                    "level5", string.Format($"{(int)(possibilityList[5] * 100),3}"));
            });
            // When the level cannot go up by one, the next-level entries are set to empty strings,
            // so the tooltip shows nothing for them.
            if (!Battle.SupplyLevel_CanUpgrade(1))
            {
                m_Supply_LevelProp.onRollOver.Add(() =>
                {
                    UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content("nextLevel1", string.Empty);
                    UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content("nextLevel2", string.Empty);
                    UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content("nextLevel3", string.Empty);
                    UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content("nextLevel4", string.Empty);
                    UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content("nextLevel5", string.Empty);
                });
            }
            else
            {
                // The level+1 setting is read only when an upgrade is possible; values are rounded
                // and wrapped in parentheses with a space before the number, e.g. "( 31%)".
                var possibilityList_next = GetWeightsList(Battle.SupplyLevel + 1);
                m_Supply_LevelProp.onRollOver.Add(() =>
                {
                    UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content(
                        "nextLevel1", string.Format($"({possibilityList_next[1] * 100: 0}%)"));
                    UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content(
                        "nextLevel2", string.Format($"({possibilityList_next[2] * 100: 0}%)"));
                    UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content(
                        "nextLevel3", string.Format($"({possibilityList_next[3] * 100: 0}%)"));
                    UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content(
                        "nextLevel4", string.Format($"({possibilityList_next[4] * 100: 0}%)"));
                    UICenter.View_Battle_Main.m_C_ToolTip.SetVar_Content(
                        "nextLevel5", string.Format($"({possibilityList_next[5] * 100: 0}%)"));
                });
            }
        }
    }
}
