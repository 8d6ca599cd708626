/*
 * A list entry made of a background graph, a title text and an icon loader. Selection is shown by
 * colouring the background green, and SetColorDefault turns it white again. Reset returns the
 * entry to an empty title, a white background and a null icon, so it can be reused.
 */
namespace UIPackage_Main
{
	// Package name: UIPackage_Main
	// Asset: C_BaseItem
	// Note: This class is generated. Don't change it.
	// Export url: ui://y3kotzkfvgw3n
	public class UI_C_BaseItem : FairyGUI.GComponent
	{
		public const string URL = "ui://y3kotzkfvgw3n";
		public FairyGUI.GGraph m_Graph_Bg;
		public FairyGUI.GTextField m_Text_Title;
		public FairyGUI.GLoader m_Loader_Icon;
		public static UI_C_BaseItem CreateInstance()
		{
			return (UI_C_BaseItem)FairyGUI.UIPackage.CreateObject("UIPackage_Main", "C_BaseItem");
		}
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			// Children are bound by index: 0 background, 1 title, 2 icon. If the exported child
			// order changes, these casts throw.
			this.m_Graph_Bg = ((FairyGUI.GGraph)this.GetChildAt(0));
			this.m_Text_Title = ((FairyGUI.GTextField)this.GetChildAt(1));
			this.m_Loader_Icon = ((FairyGUI.GLoader)this.GetChildAt(2));
		}

		public override void ConstructFromResource()
        {
            base.ConstructFromResource();
			// New instances start with an empty title instead of whatever text the exported title
			// field holds.
			this.SetTitle( string.Empty );
        }

		public void Reset()
		{
			this.SetTitle( string.Empty );
			this.SetColorDefault();
			this.SetIcon( null );
		}

		public void SetTitle( string title )
		{
			this.m_Text_Title.text = title;
		}
		public void SetIcon( UnityEngine.Texture2D tex )
		{
			// The loader takes a URL, so the texture goes through
			// ResourceManager.Inst.GetTextureUrl. Reset calls this with null.
			this.m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl( tex );
		}
		public void SetColorDefault()
		{
			this.m_Graph_Bg.color = UnityEngine.Color.white;
		}
		public void SetColorSelected()
		{
			this.m_Graph_Bg.color = UnityEngine.Color.green;
		}
	}
}
