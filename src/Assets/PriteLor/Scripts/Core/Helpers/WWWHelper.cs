using System.Collections.Generic;
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	public static class WWWHelper
	{
		/// <summary>
		/// A GET request when formData is null, otherwise a POST of formData, each with the given
		/// headers.
		/// </summary>
		public static WWW CreateWWW(string uri, byte[] formData, Dictionary<string, string> headers)
		{
			return new WWW(uri, formData, headers);
		}
	}
}
