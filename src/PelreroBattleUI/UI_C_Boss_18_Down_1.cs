/*
 * Binds the C_Boss_18_Down_1 component of the PelreroBattleUI package to typed fields.
 * CreateInstance asks UIPackage for that item and casts the result. ConstructFromXML, which
 * FairyGUI runs while building the object, first lets the base class create the children and
 * transitions and then stores them by index. The fields stay null until ConstructFromXML has run.
 * Every child is read as a GImage, and two transitions are kept for a caller to play.
 */
using UnityEngine;
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_18_Down_1: GComponent
	{
		public GImage m_n178;
		public GImage m_Lian_R30;
		public GImage m_Lian_R29;
		public GImage m_Lian_R28;
		public GImage m_Lian_R27;
		public GImage m_Lian_R26;
		public GImage m_Lian_R25;
		public GImage m_Lian_R24;
		public GImage m_Lian_R23;
		public GImage m_Lian_R22;
		public GImage m_Lian_R21;
		public GImage m_Lian_R20;
		public GImage m_Lian_R19;
		public GImage m_Lian_R18;
		public GImage m_Lian_R17;
		public GImage m_Lian_R16;
		public GImage m_Lian_R15;
		public GImage m_Lian_R14;
		public GImage m_Lian_R13;
		public GImage m_Lian_R12;
		public GImage m_Lian_R11;
		public GImage m_Lian_R10;
		public GImage m_Lian_R09;
		public GImage m_Lian_R08;
		public GImage m_Lian_R07;
		public GImage m_Lian_R06;
		public GImage m_Lian_R05;
		public GImage m_Lian_R04;
		public GImage m_Lian_R03;
		public GImage m_Lian_R02;
		public GImage m_Lian_R01;
		public GImage m_Lian_R00;
		public GImage m_n155;
		public GImage m_n156;
		public GImage m_n157;
		public GImage m_n158;
		public GImage m_n159;
		public GImage m_n160;
		public GImage m_n161;
		public GImage m_n162;
		public GImage m_n163;
		public GImage m_n164;
		public GImage m_n165;
		public GImage m_n166;
		public GImage m_n167;
		public GImage m_n168;
		public GImage m_n169;
		public GImage m_n170;
		public GImage m_n171;
		public GImage m_n175;
		public GImage m_n176;
		public GImage m_n177;
		public GImage m_n179;
		/// <summary>
		/// Transitions have their own index list, so m_Show is transition 0 even though child 0 is
		/// m_n178.
		/// </summary>
		public Transition m_Show;
		public Transition m_Idle;
		public const string URL = "ui://rkteh6xhdfhtb1yr";


		public static UI_C_Boss_18_Down_1 CreateInstance()
		{
			// The cast needs the package item to be built as this class. A null from CreateObject
			// passes through the cast as null, while an object of another type makes the cast
			// throw InvalidCastException.
			return (UI_C_Boss_18_Down_1)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_18_Down_1");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			// Must come first, because the base call creates the children and transitions that the
			// GetChildAt and GetTransitionAt reads below depend on.
			base.ConstructFromXML(xml);

			// Children are taken by position in the display list, not by name. Inserting, deleting
			// or reordering a child in the component shifts every later index and puts the wrong
			// object into these fields, or makes a cast fail.
			m_n178 = (GImage)this.GetChildAt(0);
			// The Lian_R fields fill indices 1 to 31 in descending name order, from R30 at 1 down
			// to R00 at 31, so the name suffix plus the index is always 31.
			m_Lian_R30 = (GImage)this.GetChildAt(1);
			m_Lian_R29 = (GImage)this.GetChildAt(2);
			m_Lian_R28 = (GImage)this.GetChildAt(3);
			m_Lian_R27 = (GImage)this.GetChildAt(4);
			m_Lian_R26 = (GImage)this.GetChildAt(5);
			m_Lian_R25 = (GImage)this.GetChildAt(6);
			m_Lian_R24 = (GImage)this.GetChildAt(7);
			m_Lian_R23 = (GImage)this.GetChildAt(8);
			m_Lian_R22 = (GImage)this.GetChildAt(9);
			m_Lian_R21 = (GImage)this.GetChildAt(10);
			m_Lian_R20 = (GImage)this.GetChildAt(11);
			m_Lian_R19 = (GImage)this.GetChildAt(12);
			m_Lian_R18 = (GImage)this.GetChildAt(13);
			m_Lian_R17 = (GImage)this.GetChildAt(14);
			m_Lian_R16 = (GImage)this.GetChildAt(15);
			m_Lian_R15 = (GImage)this.GetChildAt(16);
			m_Lian_R14 = (GImage)this.GetChildAt(17);
			m_Lian_R13 = (GImage)this.GetChildAt(18);
			m_Lian_R12 = (GImage)this.GetChildAt(19);
			m_Lian_R11 = (GImage)this.GetChildAt(20);
			m_Lian_R10 = (GImage)this.GetChildAt(21);
			m_Lian_R09 = (GImage)this.GetChildAt(22);
			m_Lian_R08 = (GImage)this.GetChildAt(23);
			m_Lian_R07 = (GImage)this.GetChildAt(24);
			m_Lian_R06 = (GImage)this.GetChildAt(25);
			m_Lian_R05 = (GImage)this.GetChildAt(26);
			m_Lian_R04 = (GImage)this.GetChildAt(27);
			m_Lian_R03 = (GImage)this.GetChildAt(28);
			m_Lian_R02 = (GImage)this.GetChildAt(29);
			m_Lian_R01 = (GImage)this.GetChildAt(30);
			m_Lian_R00 = (GImage)this.GetChildAt(31);
			// The m_n fields from 155 to 179 fill indices 32 to 52. Their numbers skip 172 to 174,
			// and 178 sits at index 0, so a name does not give its index.
			m_n155 = (GImage)this.GetChildAt(32);
			m_n156 = (GImage)this.GetChildAt(33);
			m_n157 = (GImage)this.GetChildAt(34);
			m_n158 = (GImage)this.GetChildAt(35);
			m_n159 = (GImage)this.GetChildAt(36);
			m_n160 = (GImage)this.GetChildAt(37);
			m_n161 = (GImage)this.GetChildAt(38);
			m_n162 = (GImage)this.GetChildAt(39);
			m_n163 = (GImage)this.GetChildAt(40);
			m_n164 = (GImage)this.GetChildAt(41);
			m_n165 = (GImage)this.GetChildAt(42);
			m_n166 = (GImage)this.GetChildAt(43);
			m_n167 = (GImage)this.GetChildAt(44);
			m_n168 = (GImage)this.GetChildAt(45);
			m_n169 = (GImage)this.GetChildAt(46);
			m_n170 = (GImage)this.GetChildAt(47);
			m_n171 = (GImage)this.GetChildAt(48);
			m_n175 = (GImage)this.GetChildAt(49);
			m_n176 = (GImage)this.GetChildAt(50);
			m_n177 = (GImage)this.GetChildAt(51);
			m_n179 = (GImage)this.GetChildAt(52);
			m_Show = this.GetTransitionAt(0);
			m_Idle = this.GetTransitionAt(1);
		}
	}
}
