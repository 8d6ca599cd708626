/*
 * Fills one row of a turret damage ranking: a progress bar showing a turret's name, icon, damage
 * text and a colored fill. SetDamageData is the entry point. It passes the name on, computes a
 * share of total damage for the text and a share of the top damage for the bar length, then sets
 * the icon and a fill color chosen by the turret's category. A null turret falls back to a fixed
 * setting's icon and to green. The six static colors are shared by every row.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Pelrero;
using Pelrero.ConstructSystem;
using Pelrero.Gameplay;
using Pelrero.TurretSystem;

namespace PelreroBattleUI
{
    public class UI_Bar_TowerRank_Item : GProgressBar
    {
        public GGraph m_n2;
        public UI_C_TowerRank_Bar m_bar;
        public GTextField m_Text_Name;
        public GLoader m_Loader_Tower;
        public GTextField m_Text_Title;
        public GGraph m_TurretDamage;

        /// <summary>
        /// Unity's Color takes floats from 0 to 1, so each channel is written as a 0 to 255 byte
        /// divided by 255. Being static readonly, each color is built once and shared by all rows.
        /// </summary>
        private static readonly Color red = new Color(201f / 255f, 49f / 255f, 32f / 255f);
        private static readonly Color blue = new Color(51f / 255f, 151f / 255f, 206f / 255f);
        private static readonly Color purple = new Color(99f / 255f, 50f / 255f, 206f / 255f);
        private static readonly Color green = new Color(56f / 255f, 198f / 255f, 41f / 255f);
        private static readonly Color orange = new Color(227f / 255f, 159f / 255f, 56f / 255f);
        private static readonly Color yellow = new Color(193f / 255f, 210f / 255f, 47f / 255f);

        public const string URL = "ui://rkteh6xhle407a";

        public static UI_Bar_TowerRank_Item CreateInstance()
        {
            return (UI_Bar_TowerRank_Item)UIPackage.CreateObject("PelreroBattleUI", "Bar_TowerRank_Item");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_n2 = (GGraph)this.GetChildAt(0);
            this.m_bar = (UI_C_TowerRank_Bar)this.GetChildAt(1);
            this.m_Text_Name = (GTextField)this.GetChildAt(2);
            this.m_Loader_Tower = (GLoader)this.GetChildAt(3);
            this.m_Text_Title = (GTextField)this.GetChildAt(4);
            this.m_TurretDamage = (GGraph)this.GetChildAt(5);
        }

        public void SetDamageData(DamageData data, double totalDamage, double topDamage)
        {
            SetName(data.name);
            // totalDamage drives the percent in the text and topDamage drives the bar value. A
            // zero divisor gives 0 instead of an infinite or NaN result. For damage 250, total
            // 1000 and top 500, the text shows 25% and the bar value is 50, so the top entry
            // itself gets 100.
            SetValue(data.damage, (float)(totalDamage == 0 ? 0 : 100.0 * data.damage / totalDamage), (float)(topDamage == 0 ? 0 : 100.0 * data.damage / topDamage));
            SetIcon(data.turret);
            SetColor(data.turret);
        }

        private void SetName(string name)
        {
            this.m_Text_Name.text = name;
        }

        private void SetValue(double current, float percent, float ratio)
        {
            // The bar length comes from ratio, the share of the top damage, not from percent. The
            // text carries the raw damage and the share of total.
            this.value = ratio;
            // {1:0} rounds percent to a whole number, so 33.4 shows as 33 and 66.6 as 67. current
            // goes through DoubleToString.DoubleToLocalization before being placed ahead of the
            // parentheses.
            this.m_Text_Title.text = string.Format("{0}({1:0}%)", DoubleToString.DoubleToLocalization(current), percent);
        }

        private void SetIcon(Turret turret)
        {
            // A null turret uses the icon of the ConstructSetting stored under the key turret_E5
            // instead of a turret's own construct icon.
            if (turret != null)
            {
                this.m_Loader_Tower.url = ResourceManager.Inst.GetTextureUrl(turret.construct.Setting.Icon);
            }
            else
            {
                ConstructSetting Setting = Utility.SettingSystem.SettingCenter.GetSetting<ConstructSetting>("turret_E5");
                this.m_Loader_Tower.url = ResourceManager.Inst.GetTextureUrl(Setting.Icon);
            }
        }

        private void SetRollOver(Turret turret)
        {
            // Both handler lists are cleared first, so repeated calls on a reused row don't stack
            // handlers left over from an earlier turret.
            this.onRollOver.Clear();
            this.onRollOut.Clear();
            // Only turrets whose construct is on the grid forward hover to their performer. For
            // any other turret the row has no hover handlers after the clears.
            if (turret.construct.IsOnGrid)
            {
                this.onRollOver.Add(() =>
                {
                    turret.Performer.OnMouseEnter();
                });

                this.onRollOut.Add(() =>
                {
                    turret.Performer.OnMouseExit();
                });
            }
        }

        private void SetColor(Turret turret)
        {
            // With no turret the fill is green and the category switch is skipped.
            if (turret == null)
            {
                this.m_bar.m_bar.color = green;                
                return;
            }
            // Several categories share a color: A, B, Q, R, W and Y all give red. A value with no
            // case leaves the fill color from the previous call.
            switch (turret.Setting.Category)
            {
                case Turret.Category.A:
                    this.m_bar.m_bar.color = red;
                    break; //A
                case Turret.Category.B:
                    this.m_bar.m_bar.color = red;
                    break; //B
                case Turret.Category.C:
                    this.m_bar.m_bar.color = orange;
                    break; //C
                case Turret.Category.D:
                    this.m_bar.m_bar.color = blue;
                    break; //D
                case Turret.Category.E:
                    this.m_bar.m_bar.color = green;
                    break; //E
                case Turret.Category.F:
                    this.m_bar.m_bar.color = green;
                    break; //F
                case Turret.Category.G:
                    this.m_bar.m_bar.color = orange;
                    break; //G
                case Turret.Category.H:
                    this.m_bar.m_bar.color = orange;
                    break; //H
                case Turret.Category.I:
                    this.m_bar.m_bar.color = yellow;
                    break; //I
                case Turret.Category.J:
                    this.m_bar.m_bar.color = green;
                    break; //J
                case Turret.Category.K:
                    this.m_bar.m_bar.color = blue;
                    break; //K
                case Turret.Category.L:
                    this.m_bar.m_bar.color = green;
                    break; //L
                case Turret.Category.M:
                    this.m_bar.m_bar.color = blue;
                    break; //M
                case Turret.Category.N:
                    this.m_bar.m_bar.color = purple;
                    break; //N
                case Turret.Category.O:
                    this.m_bar.m_bar.color = purple;
                    break; //O
                case Turret.Category.P:
                    this.m_bar.m_bar.color = yellow;
                    break; //P
                case Turret.Category.Q:
                    this.m_bar.m_bar.color = red;
                    break; //Q
                case Turret.Category.R:
                    this.m_bar.m_bar.color = red;
                    break; //R
                case Turret.Category.S:
                    this.m_bar.m_bar.color = orange;
                    break; //S
                case Turret.Category.T:
                    this.m_bar.m_bar.color = blue;
                    break; //T
                case Turret.Category.U:
                    this.m_bar.m_bar.color = green;
                    break; //U
                case Turret.Category.V:
                    this.m_bar.m_bar.color = purple;
                    break; //V
                case Turret.Category.W:
                    this.m_bar.m_bar.color = red;
                    break; //W
                case Turret.Category.X:
                    this.m_bar.m_bar.color = yellow;
                    break; //X
                case Turret.Category.Y:
                    this.m_bar.m_bar.color = red;
                    break; //Y
                case Turret.Category.Z:
                    this.m_bar.m_bar.color = purple;
                    break; //Z
            }
        }
    }
}
