/*
 * Wraps a FairyGUI component that holds fifty UI_C_Boss_17_Show_Item3_Left children and one
 * transition, and exposes each of them as a public field. CreateInstance asks UIPackage to build
 * the component from the PelreroBattleUI package. During that build, ConstructFromXML first lets
 * the base class create the children and transitions, then binds the fields by position. The
 * fields stay null until that build finishes. What each field points to depends entirely on the
 * child order in the package layout.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_C_Boss_17_Show_Loop_Left : GComponent
	{
		/// <summary>
		/// This is child 0. The fields follow child-index order, but the numbers in their names
		/// skip. m_n40 is index 0 and m_n58 is index 1. From m_n75 onward, the name number minus 73
		/// gives the index, so m_n75 is index 2 and m_n122 is index 49.
		/// </summary>
		public UI_C_Boss_17_Show_Item3_Left m_n40;
		public UI_C_Boss_17_Show_Item3_Left m_n58;
		public UI_C_Boss_17_Show_Item3_Left m_n75;
		public UI_C_Boss_17_Show_Item3_Left m_n76;
		public UI_C_Boss_17_Show_Item3_Left m_n77;
		public UI_C_Boss_17_Show_Item3_Left m_n78;
		public UI_C_Boss_17_Show_Item3_Left m_n79;
		public UI_C_Boss_17_Show_Item3_Left m_n80;
		public UI_C_Boss_17_Show_Item3_Left m_n81;
		public UI_C_Boss_17_Show_Item3_Left m_n82;
		public UI_C_Boss_17_Show_Item3_Left m_n83;
		public UI_C_Boss_17_Show_Item3_Left m_n84;
		public UI_C_Boss_17_Show_Item3_Left m_n85;
		public UI_C_Boss_17_Show_Item3_Left m_n86;
		public UI_C_Boss_17_Show_Item3_Left m_n87;
		public UI_C_Boss_17_Show_Item3_Left m_n88;
		public UI_C_Boss_17_Show_Item3_Left m_n89;
		public UI_C_Boss_17_Show_Item3_Left m_n90;
		public UI_C_Boss_17_Show_Item3_Left m_n91;
		public UI_C_Boss_17_Show_Item3_Left m_n92;
		public UI_C_Boss_17_Show_Item3_Left m_n93;
		public UI_C_Boss_17_Show_Item3_Left m_n94;
		public UI_C_Boss_17_Show_Item3_Left m_n95;
		public UI_C_Boss_17_Show_Item3_Left m_n96;
		public UI_C_Boss_17_Show_Item3_Left m_n97;
		public UI_C_Boss_17_Show_Item3_Left m_n98;
		public UI_C_Boss_17_Show_Item3_Left m_n99;
		public UI_C_Boss_17_Show_Item3_Left m_n100;
		public UI_C_Boss_17_Show_Item3_Left m_n101;
		public UI_C_Boss_17_Show_Item3_Left m_n102;
		public UI_C_Boss_17_Show_Item3_Left m_n103;
		public UI_C_Boss_17_Show_Item3_Left m_n104;
		public UI_C_Boss_17_Show_Item3_Left m_n105;
		public UI_C_Boss_17_Show_Item3_Left m_n106;
		public UI_C_Boss_17_Show_Item3_Left m_n107;
		public UI_C_Boss_17_Show_Item3_Left m_n108;
		public UI_C_Boss_17_Show_Item3_Left m_n109;
		public UI_C_Boss_17_Show_Item3_Left m_n110;
		public UI_C_Boss_17_Show_Item3_Left m_n111;
		public UI_C_Boss_17_Show_Item3_Left m_n112;
		public UI_C_Boss_17_Show_Item3_Left m_n113;
		public UI_C_Boss_17_Show_Item3_Left m_n114;
		public UI_C_Boss_17_Show_Item3_Left m_n115;
		public UI_C_Boss_17_Show_Item3_Left m_n116;
		public UI_C_Boss_17_Show_Item3_Left m_n117;
		public UI_C_Boss_17_Show_Item3_Left m_n118;
		public UI_C_Boss_17_Show_Item3_Left m_n119;
		public UI_C_Boss_17_Show_Item3_Left m_n120;
		public UI_C_Boss_17_Show_Item3_Left m_n121;
		public UI_C_Boss_17_Show_Item3_Left m_n122;
		/// <summary>
		/// This is the component's first transition, fetched with GetTransitionAt(0). It is the
		/// only transition this class binds to a field.
		/// </summary>
		public Transition m_LoopItem;
		/// <summary>
		/// This is the package item URL for this component. Keep it as it stands, because it has to
		/// match the entry in the package.
		/// </summary>
		public const string URL = "ui://rkteh6xhnxrvkm";

		/// <summary>
		/// Returns a new instance built by the FairyGUI package. The cast assumes the package maps
		/// this component to this class. A null result from CreateObject passes through the cast as
		/// null.
		/// </summary>
		public static UI_C_Boss_17_Show_Loop_Left CreateInstance()
		{
			return (UI_C_Boss_17_Show_Loop_Left)UIPackage.CreateObject("PelreroBattleUI", "C_Boss_17_Show_Loop_Left");
		}

		public override void ConstructFromXML(XML xml)
		{
			// The base call has to come first. It builds the child list and transitions that the
			// lookups below read.
			base.ConstructFromXML(xml);

			// Binding is by position. If the layout gains, loses or reorders children, a field
			// either picks up the wrong item or its cast throws InvalidCastException, because the
			// child at that index is of another type.
			m_n40 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(0);
			m_n58 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(1);
			m_n75 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(2);
			m_n76 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(3);
			m_n77 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(4);
			m_n78 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(5);
			m_n79 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(6);
			m_n80 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(7);
			m_n81 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(8);
			m_n82 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(9);
			m_n83 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(10);
			m_n84 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(11);
			m_n85 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(12);
			m_n86 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(13);
			m_n87 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(14);
			m_n88 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(15);
			m_n89 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(16);
			m_n90 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(17);
			m_n91 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(18);
			m_n92 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(19);
			m_n93 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(20);
			m_n94 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(21);
			m_n95 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(22);
			m_n96 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(23);
			m_n97 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(24);
			m_n98 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(25);
			m_n99 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(26);
			m_n100 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(27);
			m_n101 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(28);
			m_n102 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(29);
			m_n103 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(30);
			m_n104 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(31);
			m_n105 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(32);
			m_n106 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(33);
			m_n107 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(34);
			m_n108 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(35);
			m_n109 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(36);
			m_n110 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(37);
			m_n111 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(38);
			m_n112 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(39);
			m_n113 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(40);
			m_n114 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(41);
			m_n115 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(42);
			m_n116 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(43);
			m_n117 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(44);
			m_n118 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(45);
			m_n119 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(46);
			m_n120 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(47);
			m_n121 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(48);
			// Index 49 is the last one read, so the layout needs at least fifty children for this
			// binding to succeed.
			m_n122 = (UI_C_Boss_17_Show_Item3_Left)GetChildAt(49);
			m_LoopItem = GetTransitionAt(0);
		}
	}
}
