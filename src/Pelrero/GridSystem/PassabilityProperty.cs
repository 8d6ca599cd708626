/*
 * A serializable pair of passability values: what this element provides and what it blocks.
 */
using System;
namespace Pelrero.GridSystem
{
	[Serializable]
	public struct PassabilityProperty
	{
		public PassabilityUtility.Passability provide;

		public PassabilityUtility.Passability block;
	}
}
