/*
 * Gives typed access to a nested PelreroUI button, which UI_Boss_Item casts as its m_C_Item child.
 * It holds no logic: ConstructFromXML fills two controllers, eight children and four transitions
 * by index, and callers drive it through those fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroUI
{
	public class UI_Boss_Item_Mod : GButton
	{
		public Controller m_button;
		public Controller m_State;
		public GGraph m_Img_Touch;
		public GGraph m_Img_Size;
		public GImage m_n44;
		public GTextField m_Text_BossName;
		public GTextField m_Text_Boss;
		public UI_Loader_Boss m_Loader_Boss;
		public GImage m_n43;
		public GGraph m_Img_BackGround;
		public Transition m_Show;
		public Transition m_Hide;
		public Transition m_Unlock;
		public Transition m_Lock;
		public const string URL = "ui://jsuuai76ukwgzb2v8";

		public static UI_Boss_Item_Mod CreateInstance()
		{
			// The cast succeeds only if the package item named here is bound to this class;
			// otherwise it throws InvalidCastException.
			return (UI_Boss_Item_Mod)UIPackage.CreateObject("PelreroUI", "Boss_Item_Mod");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_State = GetControllerAt(1);
			m_Img_Touch = (GGraph)GetChildAt(0);
			m_Img_Size = (GGraph)GetChildAt(1);
			m_n44 = (GImage)GetChildAt(2);
			m_Text_BossName = (GTextField)GetChildAt(3);
			m_Text_Boss = (GTextField)GetChildAt(4);
			// Child 5 is cast to the UI_Loader_Boss class, so the package must build that child as
			// that class or this line throws.
			m_Loader_Boss = (UI_Loader_Boss)GetChildAt(5);
			m_n43 = (GImage)GetChildAt(6);
			m_Img_BackGround = (GGraph)GetChildAt(7);
			m_Show = GetTransitionAt(0);
			m_Hide = GetTransitionAt(1);
			m_Unlock = GetTransitionAt(2);
			m_Lock = GetTransitionAt(3);
		}
	}
}
