using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class ArgoHelper
	{
		/// <summary>
		/// Whether the device has a network it can reach the internet through, by carrier or by a
		/// local network.
		/// </summary>
		public static bool IsInternetConnected()
		{
			return Application.internetReachability != NetworkReachability.NotReachable;
		}
	}
}
