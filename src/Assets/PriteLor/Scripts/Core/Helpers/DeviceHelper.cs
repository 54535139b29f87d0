using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class DeviceHelper
	{
		/// <summary>
		/// The device's unique identifier; it names the device to the game's server and in the
		/// player's data.
		/// </summary>
		public static string GetDeviceID()
		{
			return SystemInfo.deviceUniqueIdentifier;
		}
	}
}
