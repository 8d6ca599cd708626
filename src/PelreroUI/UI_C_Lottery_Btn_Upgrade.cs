/*
 * SetCost, SetLevel, SetVarCoinFactor and SetEnabled all have empty bodies, so calling any of them
 * changes no state.
 */
namespace PelreroUI
{
	public class UI_C_Lottery_Btn_Upgrade
	{
		public void SetCost(double cost)
		{
		}

		public void SetLevel(int level)
		{
		}

		public void SetVarCoinFactor(double factor)
		{
		}

		public void SetEnabled(double cost)
		{
		}

		public UI_C_Lottery_Btn_Upgrade()
		{
		}
	}
}
