/*
 * Wraps the icon loader inside each picker item. SetIcon turns a Texture2D into a loader URL
 * through ResourceManager. Each time the component is added to the stage, it resets its button
 * controller to index 0 and applies the m_OverToUp transition. Reload reaches this class through
 * Item_Mod.m_Loader_Icon to show a setting's icon.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace PelreroUI
{
	public class UI_C_Level_LevelEffect_Item_Loader : GButton
	{
        public Controller m_button;
		public GGraph m_Size;
		public GLoader m_Loader_Icon;
		public GGraph m_Img_BackGround;
		public GGraph m_Img_BackGround_Line;
		public GImage m_n12;
		public GImage m_n13;
		public GImage m_n14;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_Unfinished;
		public Transition m_Finished;
		public const string URL = "ui://jsuuai76jrxnb1ir";

		public static UI_C_Level_LevelEffect_Item_Loader CreateInstance()
		{
			return (UI_C_Level_LevelEffect_Item_Loader)UIPackage.CreateObject("PelreroUI", "C_Level_LevelEffect_Item_Loader");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

            m_button = GetControllerAt(0);
			m_Size = (GGraph)this.GetChildAt(0);
			m_Loader_Icon = (GLoader)this.GetChildAt(1);
			m_Img_BackGround = (GGraph)this.GetChildAt(2);
			m_Img_BackGround_Line = (GGraph)this.GetChildAt(3);
			m_n12 = (GImage)this.GetChildAt(4);
			m_n13 = (GImage)this.GetChildAt(5);
			m_n14 = (GImage)this.GetChildAt(6);
			m_UpToOver = this.GetTransitionAt(0);
			m_OverToUp = this.GetTransitionAt(1);
			m_Unfinished = this.GetTransitionAt(2);
			m_Finished = this.GetTransitionAt(3);
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
            // This runs on every add to the stage, not just once, so a pooled item that is reused
            // also starts from the reset look.
            onAddedToStage.Add(() =>
            {
                m_button.selectedIndex = 0;
                // The start and end times are both 3 seconds, so the transition is played over a
                // zero-length span at that point.
                m_OverToUp.Play(1, 0f, 3f, 3f, null);
            });
		}

        public void SetIcon(Texture2D icon)
        {
            m_Loader_Icon.url = Pelrero.ResourceManager.Inst.GetTextureUrl(icon);
        }
    }
}
