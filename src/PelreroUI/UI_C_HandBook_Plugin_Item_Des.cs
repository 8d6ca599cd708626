/*
 * SetDuration takes a plugin effect setting, and its body is empty, so calls change nothing.
 */
using Pelrero.Gameplay;

namespace PelreroUI
{
	public class UI_C_HandBook_Plugin_Item_Des
	{
		public void SetDuration(global::Pelrero.Gameplay.SystemPluginEffectSetting setting)
		{
		}

		public UI_C_HandBook_Plugin_Item_Des()
		{
		}
	}
}
