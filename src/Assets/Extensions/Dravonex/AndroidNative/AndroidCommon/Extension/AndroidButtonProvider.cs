/*
 * Links Unity's application pause event to a static Java class on Android. The static constructor
 * creates the Java class handle and subscribes to the pause event. A pause that arrives while
 * Escape is pressed calls hideApplication on that class.
 */
using UnityEngine;

using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.Singletons;

namespace Assets.Extensions.Dravonex.AndroidNative.AndroidCommon.Extension
{
	public static class AndroidButtonProvider
	{
		private const string BUTTON_PROVIDER_CLASS = "com.argo.AndroidButtonProvider";
		
		private static readonly AndroidJavaClass javaClass = null;

		static AndroidButtonProvider()
		{
			javaClass = new AndroidJavaClass(BUTTON_PROVIDER_CLASS);

			Singleton<ArgoApp>.Instance.ApplicationPause += onApplicationPause;
		}

		private static void onApplicationPause(bool pause)
		{
			DebugController.Log("AndroidButtonProvider.onApplicationPause: " + pause);

			if (pause)
			{
				bool quit = Input.GetKeyDown(KeyCode.Escape);

				if (quit)
				{
					DebugController.Log("AndroidButtonProvider Call hideAppication: ");

					javaClass.CallStatic("hideApplication");
				}
			}
		}

		/// <summary>
		/// The body is empty, but calling it is a first access to the class, so the static
		/// constructor runs, creating the handle and making the subscription.
		/// </summary>
		public static void Load()
		{
		}
	}
}
