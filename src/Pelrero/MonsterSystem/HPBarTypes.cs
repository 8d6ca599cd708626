/*
 * HP bar styles. None is 0, Elite styles run 1 to 13, Boss styles 14 to 22, then three named bars
 * 23 to 25. Numbering is continuous, so each Elite or Boss suffix equals its value.
 */
using UnityEngine;
using Pelrero;
using Pelrero.MonsterSystem;
namespace Pelrero.MonsterSystem
{
	public enum HPBarTypes
	{
		None = 0,
		Elite_01 = 1,
		Elite_02 = 2,
		Elite_03 = 3,
		Elite_04 = 4,
		Elite_05 = 5,
		Elite_06 = 6,
		Elite_07 = 7,
		Elite_08 = 8,
		Elite_09 = 9,
		Elite_10 = 10,
		Elite_11 = 11,
		Elite_12 = 12,
		Elite_13 = 13,
		Boss_14 = 14,
		Boss_15 = 15,
		Boss_16 = 16,
		Boss_17 = 17,
		Boss_18 = 18,
		Boss_19 = 19,
		Boss_20 = 20,
		Boss_21 = 21,
		Boss_22 = 22,
		DamageTest = 23,
		Polux = 24,
		Vari = 25
	}
}
