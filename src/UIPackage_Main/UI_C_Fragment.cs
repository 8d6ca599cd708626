/*
 * Shows one fragment, either equipment or system plugin, as a type caption and a list of its
 * items' localized names over a translucent background. Each SetFragment call runs Reset first.
 * Reset clears the caption, returns the name labels to the pool and whitens the background.
 * SetFragment then records the fragment and fills the list with labels from the pool. Reset does
 * not touch either fragment property, so a property set by an earlier call stays set.
 */
namespace UIPackage_Main
{
    using Utility;
    using Utility.GameSystem.LocalizationSystem;
    using Pelrero.FragmentSystem;
    using UnityEngine;
    using FairyGUI;


    // Package name: UIPackage_Main
    // Asset: C_Fragment
    // Note: This class is generated. Don't change it.
    // Export url: ui://y3kotzkf6y6rw
    public class UI_C_Fragment : FairyGUI.GComponent , Utility.IReset
    {
        public const string URL = "ui://y3kotzkf6y6rw";
        public FairyGUI.GGraph m_Graph_Background;
        public FairyGUI.GTextField m_Text_Type;
        public FairyGUI.GList m_List_Name;


        [Utility.ResetAttribute( Utility.ResetTypes.SetDefault )] 
        public Pelrero.FragmentSystem.EquipmentFragment EquipmentFragment { get; private set; }

        [Utility.ResetAttribute( Utility.ResetTypes.SetDefault )]
        public Pelrero.FragmentSystem.SystemPluginFragment SystemPluginFragment { get; private set; }

        public static UI_C_Fragment CreateInstance()
        {
            return (UI_C_Fragment)FairyGUI.UIPackage.CreateObject("UIPackage_Main", "C_Fragment");
        }

        public override void ConstructFromXML( FairyGUI.Utils.XML xml )
        {
            base.ConstructFromXML( xml );

            this.m_Graph_Background = ( ( FairyGUI.GGraph )this.GetChildAt( 0 ) );
            this.m_Text_Type = ( ( FairyGUI.GTextField )this.GetChildAt( 1 ) );
            this.m_List_Name = ( ( FairyGUI.GList )this.GetChildAt( 2 ) );
        }


        public void Reset()
        {
            this.m_Text_Type.text = string.Empty;
            // Returning the labels to the pool lets the following AddItemFromPool calls reuse
            // them.
            this.m_List_Name.RemoveChildrenToPool();
            this.SetBackgroundColor( Color.white );
        }

        public void SetFragment( EquipmentFragment fragment )
        {
            this.Reset();
            this.EquipmentFragment = fragment;
            // The caption is fixed text, while each item name is localized through GetLocalName.
            this.m_Text_Type.text = "装备碎片";
            foreach ( var subItem in fragment.Items )
            {
                // This literal must match the UI_Label_Default registration in the binder. If it
                // does not, the cast gives null and reading m_title throws.
                var item = this.m_List_Name.AddItemFromPool( "ui://y3kotzkfnc9oq" ) as UI_Label_Default;
                item.m_title.text = subItem.GetLocalName();
                m_List_Name.AddChild( item );
            }
        }

        public void SetFragment( SystemPluginFragment fragment )
        {
            this.Reset();
            this.SystemPluginFragment = fragment;
            this.m_Text_Type.text = "插件碎片";
            foreach (var subItem in fragment.Items)
            { 
                var item = this.m_List_Name.AddItemFromPool( "ui://y3kotzkfnc9oq" ) as UI_Label_Default;
                item.m_title.text = subItem.GetLocalName();
                m_List_Name.AddChild( item );
            }
        }
       public void SetBackgroundColor(Color color)
       {
           // Alpha is forced to 0.2 whatever the input. For example, Color.red becomes (1, 0, 0,
           // 0.2), and Reset's white becomes translucent white.
           color.a = 0.2f;
           this.m_Graph_Background.color = color;
       }
    }
}
