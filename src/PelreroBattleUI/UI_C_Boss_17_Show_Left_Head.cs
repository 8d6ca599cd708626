/*
 * Binds a FairyGUI component of thirty-three images to fields m_n71 through m_n103, filled by
 * position in ConstructFromXML from children 0 to 32. It has no transitions and no children of the
 * custom UI types, so its images are the deepest level under UI_C_Boss_17_ShowBoss_Left.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroBattleUI
{
    public class UI_C_Boss_17_Show_Left_Head : GComponent
    {
        /// <summary>
        /// Each field's name number is 71 more than its child index, so m_n71 is index 0 and m_n103
        /// is index 32.
        /// </summary>
        public GImage m_n71;
        public GImage m_n72;
        public GImage m_n73;
        public GImage m_n74;
        public GImage m_n75;
        public GImage m_n76;
        public GImage m_n77;
        public GImage m_n78;
        public GImage m_n79;
        public GImage m_n80;
        public GImage m_n81;
        public GImage m_n82;
        public GImage m_n83;
        public GImage m_n84;
        public GImage m_n85;
        public GImage m_n86;
        public GImage m_n87;
        public GImage m_n88;
        public GImage m_n89;
        public GImage m_n90;
        public GImage m_n91;
        public GImage m_n92;
        public GImage m_n93;
        public GImage m_n94;
        public GImage m_n95;
        public GImage m_n96;
        public GImage m_n97;
        public GImage m_n98;
        public GImage m_n99;
        public GImage m_n100;
        public GImage m_n101;
        public GImage m_n102;
        public GImage m_n103;
        public const string URL = "ui://rkteh6xhcbxqb29d";

        public static UI_C_Boss_17_Show_Left_Head CreateInstance()
        {
            // The cast throws InvalidCastException if the created object is not this class, and a
            // null result stays null.
            return (UI_C_Boss_17_Show_Left_Head)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_17_Show_Left_Head");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The component needs at least 33 children with a GImage at each of indices 0 to 32.
            // Children past index 32 get no field, and reordering children moves images between
            // fields.
            m_n71 = (GImage)GetChildAt(0);
            m_n72 = (GImage)GetChildAt(1);
            m_n73 = (GImage)GetChildAt(2);
            m_n74 = (GImage)GetChildAt(3);
            m_n75 = (GImage)GetChildAt(4);
            m_n76 = (GImage)GetChildAt(5);
            m_n77 = (GImage)GetChildAt(6);
            m_n78 = (GImage)GetChildAt(7);
            m_n79 = (GImage)GetChildAt(8);
            m_n80 = (GImage)GetChildAt(9);
            m_n81 = (GImage)GetChildAt(10);
            m_n82 = (GImage)GetChildAt(11);
            m_n83 = (GImage)GetChildAt(12);
            m_n84 = (GImage)GetChildAt(13);
            m_n85 = (GImage)GetChildAt(14);
            m_n86 = (GImage)GetChildAt(15);
            // Worked example of the offset: m_n87 takes index 16, since 87 − 71 = 16.
            m_n87 = (GImage)GetChildAt(16);
            m_n88 = (GImage)GetChildAt(17);
            m_n89 = (GImage)GetChildAt(18);
            m_n90 = (GImage)GetChildAt(19);
            m_n91 = (GImage)GetChildAt(20);
            m_n92 = (GImage)GetChildAt(21);
            m_n93 = (GImage)GetChildAt(22);
            m_n94 = (GImage)GetChildAt(23);
            m_n95 = (GImage)GetChildAt(24);
            m_n96 = (GImage)GetChildAt(25);
            m_n97 = (GImage)GetChildAt(26);
            m_n98 = (GImage)GetChildAt(27);
            m_n99 = (GImage)GetChildAt(28);
            m_n100 = (GImage)GetChildAt(29);
            m_n101 = (GImage)GetChildAt(30);
            m_n102 = (GImage)GetChildAt(31);
            m_n103 = (GImage)GetChildAt(32);
        }
    }
}
