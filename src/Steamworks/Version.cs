/*
 * Version strings for the Steamworks.NET wrapper, the Steam SDK and the API DLL, plus recorded
 * byte sizes of the 32-bit and 64-bit DLLs.
 */
namespace Steamworks
{
	public static class Version
	{
		public const string SteamworksNETVersion = "15.0.1";
		public const string SteamworksSDKVersion = "1.51";
		public const string SteamAPIDLLVersion = "06.28.18.86";
		public const int SteamAPIDLLSize = 239904;
		public const int SteamAPI64DLLSize = 265504;
	}
}
