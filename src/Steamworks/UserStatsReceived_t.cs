/*
 * The managed mirror of Steam's user-stats-received callback. Explicit field offsets fix the byte
 * layout, so the struct can be marshaled straight from the native callback data.
 */
using System.Runtime.InteropServices;
namespace Steamworks
{
	[StructLayout(LayoutKind.Explicit, Pack = 8)]
	[CallbackIdentity(1101)]
	public struct UserStatsReceived_t
	{
		/// <summary>
		/// Must equal the CallbackIdentity argument (1101), since both identify the same callback.
		/// </summary>
		public const int k_iCallback = 1101;
		[FieldOffset(0)]
		public ulong m_nGameID;
		/// <summary>
		/// Offsets follow the 8-byte game ID at 0. The result code sits at 8, and the user ID
		/// starts at 12, after the result's bytes.
		/// </summary>
		[FieldOffset(8)]
		public EResult m_eResult;
		[FieldOffset(12)]
		public CSteamID m_steamIDUser;
	}
}
