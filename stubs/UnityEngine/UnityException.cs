// Stands in for the Unity engine: UnityException, MissingReferenceException and MissingComponentException.
using System;

namespace UnityEngine
{
	public class UnityException : Exception
	{
		public UnityException()
		{
		}

		public UnityException(string message) : base(message)
		{
		}

		public UnityException(string message, Exception innerException) : base(message, innerException)
		{
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message)
		{
		}
	}

	public class MissingComponentException : Exception
	{
		public MissingComponentException(string message) : base(message)
		{
		}
	}
}
