/*
 * Lottery card entry exposing its FairyGUI parts: plugin name text, icon loader, plugin and
 * equipment transitions, and the plugin background object.
 */
using FairyGUI;
namespace PelreroUI
{
	public interface ILottery_CardItem
	{
		GTextField Text_PluginName { get; }

		GLoader Loader_Icon { get; }

		Transition Transition_Plugin { get; }

		Transition Transition_Equip { get; }

		GObject Img_PluginBackground { get; }
	}
}
