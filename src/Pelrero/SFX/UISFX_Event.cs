/*
 * String constants naming UI sound events. Every value spells its own identifier. Attributes on
 * constants can only be read through reflection, so the slash-separated Chinese paths matter only
 * to code that reads them that way. Code that references a constant gets just the string, and C#
 * inlines const values into callers, so changing a value needs every referencing assembly rebuilt.
 */
using UnityEngine;
namespace Pelrero.SFX
{
	public static class UISFX_Event
	{
		/// <summary>
		/// The first four are pre-battle collection events: refresh the lottery pool, draw one,
		/// select all, and upgrade the pool.
		/// </summary>
		[InspectorName("战前准备/收集/奖池刷新")]
		public const string OnLottery_Refresh = "OnLottery_Refresh";

		[InspectorName("战前准备/收集/奖池单抽")]
		public const string OnLottery_Pick = "OnLottery_Pick";

		[InspectorName("战前准备/收集/奖池全选")]
		public const string OnLottery_PickAll = "OnLottery_PickAll";

		[InspectorName("战前准备/收集/奖池升级")]
		public const string OnLottery_Upgrade = "OnLottery_Upgrade";

		/// <summary>
		/// Pre-battle collection event for claiming an achievement reward.
		/// </summary>
		[InspectorName("战前准备/收集/成就领奖")]
		public const string OnAchievement_GainReward = "OnAchievement_GainReward";

		/// <summary>
		/// Select and Cancel share one label list: merge turrets, equipment fragments, plugins and
		/// level effects, added or removed before battle.
		/// </summary>
		[InspectorName("战前准备/关卡/添加合成塔，装备碎片，插件，关卡效果")]
		public const string OnLevel_Select = "OnLevel_Select";

		[InspectorName("战前准备/关卡/取消合成塔，装备碎片，插件，关卡效果")]
		public const string OnLevel_Cancel = "OnLevel_Cancel";

		/// <summary>
		/// A pre-battle task bar click. It differs from OnClickTaskBar below in value and in label
		/// (in battle), so the two are separate keys.
		/// </summary>
		[InspectorName("战前准备/任务栏点击")]
		public const string OnclickInTaskBar = "OnclickInTaskBar";

		/// <summary>
		/// Deploy success and failure events for placing a building during battle.
		/// </summary>
		[InspectorName("战斗中/放置建筑成功")]
		public const string OnDeploySuccess = "OnDeploySuccess";

		[InspectorName("战斗中/放置建筑失败")]
		public const string OnDeployFail = "OnDeployFail";

		[InspectorName("战斗中/点击任务栏按钮")]
		public const string OnClickTaskBar = "OnClickTaskBar";

		[InspectorName("战斗中/点击顶边栏按钮")]
		public const string OnClickTopPanel = "OnClickTopPanel";

		/// <summary>
		/// Merge page events: pick a turret, cancel a pick, and the merge itself.
		/// </summary>
		[InspectorName("战斗中/合成页面点选炮塔")]
		public const string OnPickInMerge = "OnPickInMerge";

		[InspectorName("战斗中/合成页面取消点选炮塔")]
		public const string OnCancelInMerge = "OnCancelInMerge";

		[InspectorName("战斗中/合成炮塔")]
		public const string OnMerge = "OnMerge";

		/// <summary>
		/// Right click and left click on equipment are separate events.
		/// </summary>
		[InspectorName("战斗中/右击装备")]
		public const string OnRightClickGear = "OnRightClickGear";

		[InspectorName("战斗中/左击装备")]
		public const string OnClickGear = "OnClickGear";

		[InspectorName("战斗中/抓选建筑")]
		public const string OnPickConstruct = "OnPickConstruct";

		/// <summary>
		/// In-battle supply events: draw, refresh and upgrade.
		/// </summary>
		[InspectorName("战斗中/抽取补给")]
		public const string OnPickSupply = "OnPickSupply";

		[InspectorName("战斗中/刷新补给")]
		public const string OnRefreshSupply = "OnRefreshSupply";

		[InspectorName("战斗中/升级补给")]
		public const string OnUpgradeSupply = "OnUpgradeSupply";

		[InspectorName("战斗中/切换伤害排行类型")]
		public const string OnSwitchRank = "OnSwitchRank";

		[InspectorName("战斗中/从商店购买")]
		public const string OnPurchase = "OnPurchase";

		[InspectorName("战斗中/摧毁拆除炮塔")]
		public const string OnRemoveTurret = "OnRemoveTurret";

		[InspectorName("战斗中/升级炮塔")]
		public const string OnUpgradeTurret = "OnUpgradeTurret";

		/// <summary>
		/// Events on the settings page for select and cancel.
		/// </summary>
		[InspectorName("设置/选择")]
		public const string OnConfig_Select = "OnConfig_Select";

		[InspectorName("设置/取消")]
		public const string OnConfig_Cancel = "OnConfig_Cancel";

		/// <summary>
		/// Message box events separate cancelling a pick from cancelling the box itself.
		/// </summary>
		[InspectorName("战斗中/对话框点选")]
		public const string OnPickInMessageBox = "OnPickInMessageBox";

		[InspectorName("战斗中/对话框取消点选")]
		public const string OnCancelInMessageBox = "OnCancelInMessageBox";

		[InspectorName("战斗中/对话框取消")]
		public const string OnMessageBoxCancel = "OnMessageBoxCancel";

		[InspectorName("战斗中/对话框确定")]
		public const string OnMessageBoxConfirm = "OnMessageBoxConfirm";

		/// <summary>
		/// Plugin panel events follow the same pattern as the message box: pick, cancel pick,
		/// cancel, confirm.
		/// </summary>
		[InspectorName("战斗中/插件点选")]
		public const string OnPickInPlugin = "OnPickInPlugin";

		[InspectorName("战斗中/插件取消点选")]
		public const string OnCancelInPlugin = "OnCancelInPlugin";

		[InspectorName("战斗中/插件取消")]
		public const string OnPluginCancel = "OnPluginCancel";

		[InspectorName("战斗中/插件确定")]
		public const string OnPluginConfirm = "OnPluginConfirm";

		/// <summary>
		/// Events for a click on something unavailable, and for a click on anything else.
		/// </summary>
		[InspectorName("不可用的点击")]
		public const string OnUnavailableClick = "OnUnavailableClick";

		[InspectorName("点击其他")]
		public const string OnClickOthers = "OnClickOthers";
	}
}
