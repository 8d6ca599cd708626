/*
 * An equipment icon with a lifetime text that parents itself to GRoot when constructed. Rolling
 * over the icon shows a tooltip label at the icon's root position, carrying the name last given to
 * SetName. Rolling out disposes that label. SetLifetime shortens large values with K or M
 * suffixes.
 */
using System;
using Pelrero;
using Pelrero.EquipmentSystem;
using Pelrero.FragmentSystem;
using FairyGUI;
using UnityEngine;
using Color = UnityEngine.Color;

namespace UIPackage_Main
{
    // Package name: UIPackage_Main
    // Asset: C_Equipment
    // Note: This class is generated. Don't change it.
    // Export url: ui://y3kotzkfr0dbg
    public class UI_C_Equipment : FairyGUI.GComponent
    {
        public const string URL = "ui://y3kotzkfr0dbg";
        public FairyGUI.GGraph m_n1;
        public FairyGUI.GLoader m_Loader_Icon;
        public FairyGUI.GTextField m_Text_Lifetime;


        /// <summary>
        /// m_label exists only while the pointer is over the item. Roll-over creates it and
        /// roll-out disposes it and sets it back to null.
        /// </summary>
        private UI_Label_Default m_label;
        /// <summary>
        /// Holds the tooltip text. It stays null until SetName is called.
        /// </summary>
        private string m_name;

        public static UI_C_Equipment CreateInstance()
        {
            return (UI_C_Equipment)FairyGUI.UIPackage.CreateObject("UIPackage_Main", "C_Equipment");
        }

        public override void ConstructFromXML( FairyGUI.Utils.XML xml )
        {
            base.ConstructFromXML( xml );

            this.m_n1 = ( ( FairyGUI.GGraph )this.GetChildAt( 0 ) );
            this.m_Loader_Icon = ( ( FairyGUI.GLoader )this.GetChildAt( 1 ) );
            this.m_Text_Lifetime = ( ( FairyGUI.GTextField )this.GetChildAt( 2 ) );
        }

        public override void ConstructFromResource()
        {
            base.ConstructFromResource();

            this.onRollOver.Add( () =>
            {
                // If roll-over fires again before roll-out, the existing label is reused instead
                // of a second one being created.
                if (this.m_label == null)
                {
                    this.m_label = UI_Label_Default.CreateInstance();
                }
                this.m_label.visible = true;
                // Converts the item's local origin (0,0) to root coordinates, so the label appears
                // at the item's top-left corner.
                var gpos = this.LocalToRoot( Vector2.zero, GRoot.inst );
                this.m_label.position = new Vector3( gpos.x, gpos.y );
                this.m_label.text = this.m_name;
                // The label sits over the item, so it is made non-touchable and cannot catch the
                // pointer itself.
                this.m_label.touchable = false;
                GRoot.inst.AddChild(this.m_label);
            } );
            this.onRollOut.Add( () =>
            {
                // Disposing and nulling the label means the next roll-over builds a fresh one.
                this.m_label.visible = false;
                this.m_label.Dispose();
                this.m_label = null;
            } );
        
            GRoot inst = FairyGUI.GRoot.inst;
            inst.AddChild( this );
        }
        
        public void SetName( string name )
        {
            m_name = name;
        }

        public void SetLifetimeVisible( bool visible )
        {
            m_Text_Lifetime.visible = visible;
        }

        public void SetTexture( UnityEngine.Texture2D texture )
        {
            m_Loader_Icon.url = ResourceManager.Inst.GetTextureUrl( texture );
        }

        /// <summary>
        /// Example: 999 stays unit 1, "999.0" cut to three characters gives "999". 1500 becomes
        /// 1.5, giving "1.5K". 12345 becomes "12.3", cut to "12." and trimmed to "12K".
        /// </summary>
        public void SetLifetime( float lifetime )
        {
            float unit;
            string unitPrefix = "" ;
            if (lifetime < 1000f)
            {
                unit = 1f;
            }
            else if (lifetime < 1000000f)
            {
                unit = 1000f;
                unitPrefix = "K";
            }
            else
            {
                unit = 1000000f;
                unitPrefix = "M";
            }
            var num = lifetime / unit;
            // F1 always yields at least three characters for non-negative values, such as "5.0".
            // Cutting to three characters and trimming a trailing dot keeps the text short.
            var str = ( num.ToString( "F1" ).Substring( 0, 3 )
                .TrimEnd( '.' )) + unitPrefix;
            m_Text_Lifetime.text = str;
        }


    }
}
