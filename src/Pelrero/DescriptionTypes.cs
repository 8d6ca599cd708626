/*
 * Four description categories: positive, negative, special and interpretive.
 */
using UnityEngine;
using Pelrero;
namespace Pelrero
{
	public enum DescriptionTypes
	{
		Positive = 0,
		Negative = 1,
		Special = 2,
		Interpretive = 3
	}
}
