/*
 * A pooled list entry that shows a number and a button. SetNumber stores the value and displays
 * it, drawing zero in black and any other value in white. AddNumber adds a delta to the current
 * value. The pool callbacks reset the entry: OnSpawn shows 0, and OnDespawn zeroes the count and
 * drops click handlers.
 */
using Utility.PoolSystem;
using FairyGUI;

namespace UIPackage_Main
{
    // Package name: UIPackage_Main
    // Asset: C_ListItem
    // Note: This class is generated. Don't change it.
    // Export url: ui://y3kotzkfugq68
    using UnityEngine;

    public class UI_C_ListItem : FairyGUI.GComponent ,IPoolItem
    {
        public const string URL = "ui://y3kotzkfugq68";
        public FairyGUI.GTextField m_Text_number;
        public FairyGUI.GButton m_Btn_item;
        private int m_number;
        public static UI_C_ListItem CreateInstance()
        {
            return (UI_C_ListItem)FairyGUI.UIPackage.CreateObject("UIPackage_Main", "C_ListItem");
        }

        public override void ConstructFromXML( FairyGUI.Utils.XML xml )
        {
            base.ConstructFromXML( xml );

            this.m_Text_number = ( ( FairyGUI.GTextField )this.GetChildAt( 0 ) );
            this.m_Btn_item = ( ( FairyGUI.GButton )this.GetChildAt( 1 ) );
        }

        public void SetNumber( int n )
        {
            this.m_number = n;
            this.m_Text_number.text = n.ToString();
            // For example, AddNumber(-3) on 3 gives 0, which is drawn black, while -1 or 5 would
            // be drawn white.
            this.m_Text_number.color = n == 0 ? Color.black : Color.white;
        }

        public int AddNumber( int n )
        {
            this.SetNumber( this.m_number + n );
            // Returns the new total. Starting from 2, AddNumber(3) returns 5.
            return this.m_number;
        }


        public void SetText( string text )
        {
            this.m_Btn_item.text = text;
        }

        public void OnSpawn( PoolEventContext context )
        {
            // Going through SetNumber updates the text and colour as well as the field, so a
            // reused entry does not show its old value.
            this.SetNumber( 0 );
        }

        public void OnDespawn( PoolEventContext context )
        {
            this.m_number = 0;
            // Clearing click handlers stops a reused entry from firing callbacks left by its
            // previous use.
            this.onClick.Clear();
        }
    }
}
