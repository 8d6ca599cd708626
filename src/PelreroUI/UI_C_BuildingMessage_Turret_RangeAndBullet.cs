/*
 * Shows a turret's ammunition figures and its attack-range map. SetDetail stores the turret in
 * m_turret and selects the m_EnableAttack page. The bullet section is filled only when the
 * turret's setting can attack, while the range grid is rebuilt in both cases. SetRange lays out a
 * square-celled GList around the turret's footprint. It colours each cell by checking the
 * footprint first and the turret's range table second, then scales the list so its width stays
 * within 100 units.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
using Utility.GridSystem;
using Pelrero.TurretSystem;

namespace PelreroUI
{
    public class UI_C_BuildingMessage_Turret_RangeAndBullet : GComponent
    {
        public Controller m_EnableAttack;
        public Controller m_State;
        public GImage m_n49;
        public GGraph m_Img_Line2_Line;
        public GGraph m_Img_Line3_Line;
        public GTextField m_Text_Value_PreBullet;
        public GTextField m_Text_Name_PreBullet;
        public GTextField m_Text_Value_AllBullet;
        public GTextField m_Text_Name_AllBullet;
        public GGraph m_n50;
        public GList m_List_Bullet;
        public GList m_List_Range;
        public GTextField m_Text_Value_BulletNum;
        public Transition m_Ground;
        public Transition m_Bag;
        public Transition m_ShowBullet;
        public Transition m_HideBullet;
        public Transition m_C;
        public Transition m_D;
        public Transition m_HandBook;
        public const string URL = "ui://jsuuai76t56cb2lj";

        public static UI_C_BuildingMessage_Turret_RangeAndBullet CreateInstance()
        {
            return (UI_C_BuildingMessage_Turret_RangeAndBullet)UIPackage.CreateObject("PelreroUI", "C_BuildingMessage_Turret_RangeAndBullet");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_EnableAttack = this.GetControllerAt(0);
            this.m_State = this.GetControllerAt(1);
            this.m_n49 = (GImage)this.GetChildAt(0);
            this.m_Img_Line2_Line = (GGraph)this.GetChildAt(1);
            this.m_Img_Line3_Line = (GGraph)this.GetChildAt(2);
            this.m_Text_Value_PreBullet = (GTextField)this.GetChildAt(3);
            this.m_Text_Name_PreBullet = (GTextField)this.GetChildAt(4);
            this.m_Text_Value_AllBullet = (GTextField)this.GetChildAt(5);
            this.m_Text_Name_AllBullet = (GTextField)this.GetChildAt(6);
            this.m_n50 = (GGraph)this.GetChildAt(7);
            this.m_List_Bullet = (GList)this.GetChildAt(8);
            this.m_List_Range = (GList)this.GetChildAt(9);
            this.m_Text_Value_BulletNum = (GTextField)this.GetChildAt(10);
            this.m_Ground = this.GetTransitionAt(0);
            this.m_Bag = this.GetTransitionAt(1);
            this.m_ShowBullet = this.GetTransitionAt(2);
            this.m_HideBullet = this.GetTransitionAt(3);
            this.m_C = this.GetTransitionAt(4);
            this.m_D = this.GetTransitionAt(5);
            this.m_HandBook = this.GetTransitionAt(6);
        }

        /// <summary>
        /// Set by SetDetail. SetBullet and SetRange read it, so they must run after it is assigned.
        /// </summary>
        private Turret m_turret;

        /// <summary>
        /// Item resources used for range cells: outside the range, inside the range, and the
        /// turret's own footprint.
        /// </summary>
        private const string URL_Grey = "ui://jsuuai76mgmlb2qi";
        private const string URL_Blue = "ui://jsuuai76wa7hb2md";
        private const string URL_Red = "ui://jsuuai76wa7hb2me";

        /// <summary>
        /// Item resource added once per displayed bullet icon.
        /// </summary>
        private const string URL_Bullet = "ui://jsuuai76t56cb2ll";

        public void SetDetail(Turret turret)
        {
            m_turret = turret;
            if (turret.Setting.CanAttack == true)
            {
                // Page 0 for attacking turrets and page 1 otherwise. The page is selected before
                // the lists are rebuilt.
                m_EnableAttack.SetSelectedIndex(0);
                SetBullet();
                SetRange();
            }
            else
            {
                m_EnableAttack.SetSelectedIndex(1);
                SetRange();
            }
        }

        private void SetBullet()
        {
            m_Text_Value_PreBullet.text = m_turret.BulletCostPerShoot.ToString("0");
            m_Text_Value_AllBullet.text = m_turret.MagazineSize.ToString("0");
            m_Text_Value_BulletNum.text = string.Format("×{0:0}", m_turret.MagazineSize);
            // Returns the old icons to the pool before adding new ones, so repeated calls do not
            // stack icons.
            m_List_Bullet.RemoveChildrenToPool();
            // At most 10 icons are drawn, while the text shows the full count. A magazine of 25
            // gives 10 icons and "×25".
            for (int i = 0; i < Mathf.Min(10, m_turret.MagazineSize); i++)
            {
                m_List_Bullet.AddItemFromPool(URL_Bullet);
            }
        }

        private void SetRange()
        {
            // Footprint size of the turret. Its x and y set the red block in the middle of the
            // grid.
            Vector3Int size2 = m_turret.AttackRange_GetSelf().size;
            int maxRange = m_turret.CanAttackRange;

            // A cell lies in the footprint when x is in [maxRange, maxRange+size2.x) and y
            // likewise. With maxRange 2 and a 1×1 turret, only cell (2,2) qualifies.
            bool IsCoveredBySelf(int x, int y)
            {
                if (x < maxRange || x >= maxRange + size2.x)
                {
                    return false;
                }

                if (y < maxRange || y >= maxRange + size2.y)
                {
                    return false;
                }

                return true;
            }

            RangeTable rangeTable = m_turret.AttackRange_GetSelf().rangeTable;
            m_List_Range.RemoveChildrenToPool();
            // The grid adds maxRange cells on each side of the footprint. maxRange 2 with a 1×1
            // footprint gives 5 columns and 5 lines.
            int columnCount = maxRange * 2 + size2.x;
            int lineCount = maxRange * 2 + size2.y;
            m_List_Range.columnCount = columnCount;
            m_List_Range.lineCount = lineCount;
            // Each cell takes 11 units plus a 1-unit edge. With 5 columns the width is 56 and the
            // scale is 1. With 13 columns the width is 144 and the scale is about 0.69, so the
            // list fits in 100. Only the column count sets the scale.
            float scale = Mathf.Min(100.0f / (11 * columnCount + 1), 1.0f);
            // Rows are added from the highest y down, so the list's top row shows the largest y,
            // while columns run left to right.
            for(int y = lineCount-1; y >= 0; y--)
            {
                for (int x = 0; x < columnCount; x++)
                {
                    // Shifts grid indices so the turret's origin cell becomes coordinate (0,0). x
                    // equal to maxRange maps to 0.
                    CubicGridCoord coord = new CubicGridCoord(x - maxRange, y - maxRange, 0);
                    // The footprint test comes first, so footprint cells stay red even when the
                    // range table contains them.
                    if (IsCoveredBySelf(x, y))
                    {
                        m_List_Range.AddItemFromPool(URL_Red);
                    }
                    else if (rangeTable.Contains(coord))
                    {
                        m_List_Range.AddItemFromPool(URL_Blue);
                    }
                    else
                    {
                        m_List_Range.AddItemFromPool(URL_Grey);
                    }
                }
            }
            // Sets the unscaled size to exactly fit the grid. The scale applied below then shrinks
            // it to the target width.
            m_List_Range.width = 11 * columnCount + 1;
            m_List_Range.height = 11 * lineCount + 1;
            m_List_Range.scaleX = scale;
            m_List_Range.scaleY = scale;
        }
    }
}
