/*
 * Binds a FairyGUI component from the PelreroBattleUI package that holds thirty-nine child
 * components of type UI_C_Boss_19_Item_Liantiao_1 and one transition. CreateInstance asks
 * UIPackage to build the component by package and item name. While building, FairyGUI calls
 * ConstructFromXML, which lets the base class create the children and transitions first and then
 * stores each one in a typed field by its position. After that, callers reach every child and the
 * Idle transition through the public fields rather than by name lookups.
 */
namespace PelreroBattleUI
{
    using FairyGUI;
    using UnityEngine;

    public class UI_C_Boss_19_Item_Liantiao_0 : FairyGUI.GComponent
    {
        /// <summary>
        /// Child slots are filled by display-list position, and the number in each name is the
        /// index plus 152: index 0 gives m_n152, index 38 gives m_n190. Every slot is typed as the
        /// Liantiao_1 sub-component, so each one carries its own image and its own Idle transition.
        /// </summary>
        public UI_C_Boss_19_Item_Liantiao_1 m_n152;
        public UI_C_Boss_19_Item_Liantiao_1 m_n153;
        public UI_C_Boss_19_Item_Liantiao_1 m_n154;
        public UI_C_Boss_19_Item_Liantiao_1 m_n155;
        public UI_C_Boss_19_Item_Liantiao_1 m_n156;
        public UI_C_Boss_19_Item_Liantiao_1 m_n157;
        public UI_C_Boss_19_Item_Liantiao_1 m_n158;
        public UI_C_Boss_19_Item_Liantiao_1 m_n159;
        public UI_C_Boss_19_Item_Liantiao_1 m_n160;
        public UI_C_Boss_19_Item_Liantiao_1 m_n161;
        public UI_C_Boss_19_Item_Liantiao_1 m_n162;
        public UI_C_Boss_19_Item_Liantiao_1 m_n163;
        public UI_C_Boss_19_Item_Liantiao_1 m_n164;
        public UI_C_Boss_19_Item_Liantiao_1 m_n165;
        public UI_C_Boss_19_Item_Liantiao_1 m_n166;
        public UI_C_Boss_19_Item_Liantiao_1 m_n167;
        public UI_C_Boss_19_Item_Liantiao_1 m_n168;
        public UI_C_Boss_19_Item_Liantiao_1 m_n169;
        public UI_C_Boss_19_Item_Liantiao_1 m_n170;
        public UI_C_Boss_19_Item_Liantiao_1 m_n171;
        public UI_C_Boss_19_Item_Liantiao_1 m_n172;
        public UI_C_Boss_19_Item_Liantiao_1 m_n173;
        public UI_C_Boss_19_Item_Liantiao_1 m_n174;
        public UI_C_Boss_19_Item_Liantiao_1 m_n175;
        public UI_C_Boss_19_Item_Liantiao_1 m_n176;
        public UI_C_Boss_19_Item_Liantiao_1 m_n177;
        public UI_C_Boss_19_Item_Liantiao_1 m_n178;
        public UI_C_Boss_19_Item_Liantiao_1 m_n179;
        public UI_C_Boss_19_Item_Liantiao_1 m_n180;
        public UI_C_Boss_19_Item_Liantiao_1 m_n181;
        public UI_C_Boss_19_Item_Liantiao_1 m_n182;
        public UI_C_Boss_19_Item_Liantiao_1 m_n183;
        public UI_C_Boss_19_Item_Liantiao_1 m_n184;
        public UI_C_Boss_19_Item_Liantiao_1 m_n185;
        public UI_C_Boss_19_Item_Liantiao_1 m_n186;
        public UI_C_Boss_19_Item_Liantiao_1 m_n187;
        public UI_C_Boss_19_Item_Liantiao_1 m_n188;
        public UI_C_Boss_19_Item_Liantiao_1 m_n189;
        public UI_C_Boss_19_Item_Liantiao_1 m_n190;
        /// <summary>
        /// Transition at index 0 of this component itself, distinct from the Idle transition that
        /// each of the thirty-nine children holds.
        /// </summary>
        public FairyGUI.Transition m_Idle;
        public const string URL = "ui://rkteh6xhjh39b1xf";

        /// <summary>
        /// Returns what UIPackage.CreateObject builds for this package and item name, cast to this
        /// class. The explicit cast throws InvalidCastException if the built object is some other
        /// type, and lets a null result pass through as null.
        /// </summary>
        public static UI_C_Boss_19_Item_Liantiao_0 CreateInstance()
        {
            return ((UI_C_Boss_19_Item_Liantiao_0)(UIPackage.CreateObject("PelreroBattleUI", "C_Boss_19_Item_Liantiao_0")));
        }

        /// <summary>
        /// FairyGUI runs this while building the component from its package description, so every
        /// field below stays null until it has finished.
        /// </summary>
        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // Must come first: the base call creates the children and transitions that GetChildAt
            // and GetTransitionAt read, and without it the index lookups would find nothing to
            // return.
            base.ConstructFromXML(xml);
            // Lookups are by index, so if the layout's child order changes, a slot either gets the
            // wrong child or the cast throws because the child at that index is not a Liantiao_1.
            this.m_n152 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(0)));
            this.m_n153 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(1)));
            this.m_n154 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(2)));
            this.m_n155 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(3)));
            this.m_n156 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(4)));
            this.m_n157 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(5)));
            this.m_n158 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(6)));
            this.m_n159 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(7)));
            this.m_n160 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(8)));
            this.m_n161 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(9)));
            this.m_n162 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(10)));
            this.m_n163 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(11)));
            this.m_n164 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(12)));
            this.m_n165 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(13)));
            this.m_n166 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(14)));
            this.m_n167 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(15)));
            this.m_n168 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(16)));
            this.m_n169 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(17)));
            this.m_n170 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(18)));
            this.m_n171 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(19)));
            this.m_n172 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(20)));
            this.m_n173 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(21)));
            this.m_n174 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(22)));
            this.m_n175 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(23)));
            this.m_n176 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(24)));
            this.m_n177 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(25)));
            this.m_n178 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(26)));
            this.m_n179 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(27)));
            this.m_n180 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(28)));
            this.m_n181 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(29)));
            this.m_n182 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(30)));
            this.m_n183 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(31)));
            this.m_n184 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(32)));
            this.m_n185 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(33)));
            this.m_n186 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(34)));
            this.m_n187 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(35)));
            this.m_n188 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(36)));
            this.m_n189 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(37)));
            this.m_n190 = ((UI_C_Boss_19_Item_Liantiao_1)(base.GetChildAt(38)));
            // Transitions have their own list, so numbering starts again at 0 however many
            // children came before.
            this.m_Idle = base.GetTransitionAt(0);
        }
    }
}
