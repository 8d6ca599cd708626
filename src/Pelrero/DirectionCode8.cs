/*
 * Eight compass directions, each a distinct bit from 0x1 to 0x80. The enum has no [Flags]
 * attribute.
 */
using UnityEngine;
using Pelrero;
namespace Pelrero
{
	public enum DirectionCode8
	{
		None = 0,
		Front = 1,
		FrontRight = 2,
		Right = 4,
		BackRight = 8,
		Back = 0x10,
		BackLeft = 0x20,
		Left = 0x40,
		FrontLeft = 0x80
	}
}
