using System;
using DravonexFramework;
using UnityEngine;

namespace Assets.PriteLor.Scripts.Core.Helpers
{
	/// <summary>
	/// Reports a misuse. In the editor the exception is thrown; elsewhere it is only logged as an
	/// error and the caller goes on.
	/// </summary>
	public static class ExceptionHelper
	{
		public static void MaybeThrow<TContext>(Exception exception) where TContext : ILogContext
		{
			MaybeThrow(typeof(TContext), exception);
		}

		public static void MaybeThrow(Type logContext, Exception exception)
		{
			if (Application.isEditor)
			{
				throw exception;
			}

			DebugController.LogError(logContext, exception.ToString());
		}

		public static void MaybeThrow(Exception exception)
		{
			if (Application.isEditor)
			{
				throw exception;
			}

			DebugController.LogError(exception.ToString());
		}
	}
}
