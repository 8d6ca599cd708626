/*
 * Cost and enable setters with empty bodies; calling them has no effect.
 */
namespace PelreroUI
{
	public class UI_C_Lottery_Btn_Operate
	{
		public void SetCost(double cost)
		{
		}

		public void SetEnabled(double cost)
		{
		}

		public UI_C_Lottery_Btn_Operate()
		{
		}
	}
}
