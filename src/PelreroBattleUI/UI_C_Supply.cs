/*
 * Drives the battle supply panel, where turret cards are drawn and taken. It starts hidden. Show
 * reloads the card list and subscribes to the lottery's gain and refresh events, and Hide
 * unsubscribes from them. A gain event is routed to a card-list animation chosen by its level
 * delta. UpdateUI copies the battle's current supply level, count and costs into the labels and
 * buttons. Right-clicking over the cards or the background sends a menu signal to the battle's UI
 * state machine.
 */
using FairyGUI;
using Pelrero.ConstructSystem;


namespace PelreroBattleUI
{
	public class UI_C_Supply : GComponent
	{
		public GGraph m_Img_BackGround;
		public GGraph m_Img_BackGround_qz;
		public GTextField m_Text_Prefix;
		public GList m_List_Prefix;
		public UI_C_Supply_Upgrade m_C_Upgrade;
		public UI_C_Supply_Refresh m_Btn_Refresh;
		public UI_C_Supply_List_Cards m_List_Cards;
		public GGraph m_SupplyNum;
		public GTextField m_Text_SupplyNum;
		public GGraph m_SupplyLevel;
		public GTextField m_Text_SupplyLevel;
		public UI_C_Supply_LevelProp m_n25;
		public GImage m_n29;
		public Transition m_Hide;
		public Transition m_Show;
		public const string URL = "ui://rkteh6xhu4ey115";

		/// <summary>
		/// Read by every supply card at click time and when showing buttons, so switching it off
		/// disables all card actions without unbinding them.
		/// </summary>
		public bool isPermitOperation = false;

		public static UI_C_Supply CreateInstance()
		{
			return (UI_C_Supply)UIPackage.CreateObject("PelreroBattleUI", "C_Supply");
		}

		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);

			// The casts assume children 0 to 12 and transitions 0 and 1 keep this order in the
			// package layout; a reordered layout makes a cast fail here.
			m_Img_BackGround = (GGraph)GetChildAt(0);
			m_Img_BackGround_qz = (GGraph)GetChildAt(1);
			m_Text_Prefix = (GTextField)GetChildAt(2);
			m_List_Prefix = (GList)GetChildAt(3);
			m_C_Upgrade = (UI_C_Supply_Upgrade)GetChildAt(4);
			m_Btn_Refresh = (UI_C_Supply_Refresh)GetChildAt(5);
			m_List_Cards = (UI_C_Supply_List_Cards)GetChildAt(6);
			m_SupplyNum = (GGraph)GetChildAt(7);
			m_Text_SupplyNum = (GTextField)GetChildAt(8);
			m_SupplyLevel = (GGraph)GetChildAt(9);
			m_Text_SupplyLevel = (GTextField)GetChildAt(10);
			m_n25 = (UI_C_Supply_LevelProp)GetChildAt(11);
			m_n29 = (GImage)GetChildAt(12);
			m_Hide = GetTransitionAt(0);
			m_Show = GetTransitionAt(1);
		}

		/// <summary>
		/// Main.Battle is read again on every access, so the panel always talks to the current
		/// battle.
		/// </summary>
		Pelrero.Gameplay.Battle Battle { get { return Main.Battle; } }
		public override void ConstructFromResource()
		{
			base.ConstructFromResource();
			// The panel stays invisible until Show is called.
			visible = false;
		}
		protected override void OnUpdate()
		{
			base.OnUpdate();
			// Right mouse button (1) only counts while the pointer's touch target is the card list
			// or the background itself, not a button on top of them.
			if (GRoot.inst.touchTarget == m_List_Cards || GRoot.inst.touchTarget == m_Img_BackGround)
			{
				if(UnityEngine.Input.GetMouseButtonDown(1))
					Battle.UIFSMLogic.SendSignal("ClickMenu_Lottery", null);
			}
		}

		public void Show()
		{
			visible = true;
			Reload();
			// Each += adds another subscription, so every Show needs exactly one matching Hide, or
			// events fire the handlers more than once.
			Battle.TurretLottery.onGain += OnGain;
			Battle.TurretLottery.onRefresh += OnRefresh;
			m_n25.SetAll();
		}
		public void Hide()
		{
			visible = false;
			Battle.TurretLottery.onGain -= OnGain;
			Battle.TurretLottery.onRefresh -= OnRefresh;
		}
		public void Reload()
		{
			m_List_Cards.Reload();
		}
		public void UpdateUI()
		{
			// Show does not call this, so the labels only change when UpdateUI is called.
			SetSupplyLevel(Battle.SupplyLevel);
			SetSupplyNumber(Battle.TurretLotteryNumber);
			SetRefreshCost(Battle.TurretLottery_RefreshCost);
			SetUpgradeCost(Battle.SupplyLevel_GetUpgradeCost());
		}
		void OnGain(int index, int levelDelta)
		{
			// The delta values match those bound by the card buttons: -1 is the downgrade pick, 0
			// is a plain pick, 1 is a 2-to-1 merge and 2 is a 3-to-1 merge. Any other value is
			// ignored.
			switch (levelDelta)
			{
				case -1: m_List_Cards.OnDowngradeAndPick(index); break;
				case 0: m_List_Cards.OnPick(index); break;
				case 1: m_List_Cards.OnMerge_2To1(index); break;
				case 2: m_List_Cards.OnMerge_3To1(index); break;
			}
		}
		void OnRefresh()
		{
			m_List_Cards.OnRefresh();
		}
		void SetSupplyLevel(int level)
		{
			// SetVar fills the "val" template variable, and FlushVars re-renders the text.
			m_Text_SupplyLevel
				.SetVar("val", level.ToString())
				.FlushVars();
		}
		void SetSupplyNumber(int number)
		{
			m_Text_SupplyNum
				.SetVar("val", number.ToString())
				.FlushVars();
		}
		void SetRefreshCost(double cost)
		{
			m_Btn_Refresh.SetCost(cost);
		}
		void SetUpgradeCost(double cost)
		{
			m_C_Upgrade.SetCost(cost);

		}
	}
}
