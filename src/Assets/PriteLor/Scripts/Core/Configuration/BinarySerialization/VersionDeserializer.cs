using System;
using System.IO;
using Assets.PriteLor.Scripts.Core.Helpers;
using Assets.DravonexFramework.Scripts.Core.Configuration.BinarySerialization;

namespace Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization
{
	//class that specialized in reading old versions of objects 
	//for a specific object there must be a custom implementation of this class 
	//it must include all changes made through all versions.
	//all changes must be appended at the end of the object structure in order to avoid conflicts
	public abstract class VersionDeserializer<T> : IVersionDeserializer, global::DravonexFramework.ILogContext
	{
		protected abstract void Deserialize(T t, BinaryReader reader);
		/// <summary>
		/// If MaybeThrow returns without throwing, the cast to T below still throws for a wrong
		/// type.
		/// </summary>
		public void Deserialize(object obj, byte[] bytes)
		{
			if (!(obj is T))
				Assets.PriteLor.Scripts.Core.Helpers.ExceptionHelper.MaybeThrow(GetType(), new ArgumentException(string.Format("obj must be {0}, but it {1}", typeof(T).Name, obj.GetType().Name), "obj"));

			using (var ms = new MemoryStream(bytes))
			using (var reader = new BinaryReader(ms))
			{
				Deserialize((T)obj, reader);
			}
		}
	}
}
