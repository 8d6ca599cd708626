/*
 * Exposes the Btn_TowerMessage_Remove button. CreateInstance builds it from the PelreroBattleUI
 * package. ConstructFromXML binds one controller, five children and seven transitions by their
 * position in the package layout, including m_Destroy and m_Remove besides the pointer-state ones.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace PelreroBattleUI
{
	public class UI_Btn_TowerMessage_Remove : GButton
	{
		public Controller m_button;
		public GGraph m_n14;
		public GGraph m_n17;
		public GTextField m_Text_BtnName;
		public GTextField m_Text_BtnName_Destory;
		public GGraph m_n18;
		public Transition m_UpToOver;
		public Transition m_OverToUp;
		public Transition m_OverToDown;
		public Transition m_DownToOver;
		public Transition m_DownToUp;
		public Transition m_Destroy;
		public Transition m_Remove;
		public const string URL = "ui://rkteh6xhm2nb12x";

		public static UI_Btn_TowerMessage_Remove CreateInstance()
		{
			return (UI_Btn_TowerMessage_Remove)UIPackage.CreateObject("PelreroBattleUI", "Btn_TowerMessage_Remove");
		}

		public override void ConstructFromXML(XML xml)
		{
			// The base call comes first because it creates the children, controllers and
			// transitions that the index lookups below read.
			base.ConstructFromXML(xml);

			m_button = GetControllerAt(0);
			m_n14 = (GGraph)GetChildAt(0);
			m_n17 = (GGraph)GetChildAt(1);
			m_Text_BtnName = (GTextField)GetChildAt(2);
			m_Text_BtnName_Destory = (GTextField)GetChildAt(3);
			m_n18 = (GGraph)GetChildAt(4);
			m_UpToOver = GetTransitionAt(0);
			m_OverToUp = GetTransitionAt(1);
			m_OverToDown = GetTransitionAt(2);
			m_DownToOver = GetTransitionAt(3);
			m_DownToUp = GetTransitionAt(4);
			m_Destroy = GetTransitionAt(5);
			m_Remove = GetTransitionAt(6);
		}
	}
}
