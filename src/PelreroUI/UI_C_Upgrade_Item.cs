/*
 * SetUpgrade takes an upgrade, reads its setting's local name and its current and max levels, and
 * passes them to private setters whose bodies are empty.
 */
using Pelrero.Gameplay;

namespace PelreroUI
{
	public class UI_C_Upgrade_Item
	{
		public void SetUpgrade(global::Pelrero.Gameplay.GameUpgrade upgrade)
		{
			var data = upgrade.Setting;
			this.SetName(data.GetLocalName());
			this.SetLevel(upgrade.CurrentLevel, upgrade.MaxLevel);
		}
		private void SetName(string name)
		{
		}
		private void SetDesc(string desc)
		{
		}
		private void SetLevel(int level, int max)
		{
		}
		public UI_C_Upgrade_Item()
		{
		}
	}
}
