/*
 * Binds a PelreroUI boss button to typed fields and hooks its hover events once it is built.
 * CreateInstance builds it from the package, and ConstructFromXML maps its controllers, children
 * and transitions by index. ConstructFromResource then calls Init, which registers the roll-over
 * and roll-out handlers.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Boss_Item : GButton
	{
		public Controller m_button;
		public Controller m_State;
		public GGraph m_Img_Shadow;
		public GGraph m_Img_Touch;
		public UI_Boss_Item_Mod m_C_Item;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public Transition m_Lock;
		public Transition m_Unlock;
		public const string URL = "ui://jsuuai76k6p15q";

		public static UI_Boss_Item CreateInstance()
		{
			return (UI_Boss_Item)UIPackage.CreateObject("PelreroUI", "Boss_Item");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Each index is the position of that item in the package component, and each cast
			// throws if the item there has another type. Reordering the component means changing
			// these lines to match.
			m_button = GetControllerAt(0);
			m_State = GetControllerAt(1);
			m_Img_Shadow = (GGraph)GetChildAt(0);
			m_Img_Touch = (GGraph)GetChildAt(1);
			m_C_Item = (UI_Boss_Item_Mod)GetChildAt(2);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_Lock = GetTransitionAt(5);
			m_Unlock = GetTransitionAt(6);
		}

		public override void ConstructFromResource()
		{
			base.ConstructFromResource();

			// This runs after the base build, so the component is complete when its event handlers
			// are added.
			this.Init();
		}

		public void Init()
		{
			this.onRollOut.Add(this.Boss_RollOut);
			this.onRollOver.Add(this.Boss_RollOver);
		}

		private void Boss_RollOut()
		{
		}

		private void Boss_RollOver()
		{
		}
	}
}
