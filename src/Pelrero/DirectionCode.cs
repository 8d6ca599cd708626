/*
 * Six axis directions, one bit each. All is 0x3F, the six bits ORed: 1+2+4+8+16+32 = 63.
 */
using System;
using UnityEngine;
using Pelrero;
namespace Pelrero
{
	[Flags]
	public enum DirectionCode
	{
		None = 0,
		Front = 1,
		Right = 2,
		Back = 4,
		Left = 8,
		Up = 0x10,
		Down = 0x20,
		All = 0x3F
	}
}
