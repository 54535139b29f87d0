/*
 * Base for values whose serialized form has a fixed byte count, Sizeof. StreamSize reports that
 * count, and InitObject copies state from another instance.
 */
using System.IO;
using Assets.DravonexFramework.Scripts.Core.Configuration.BinarySerialization;

namespace Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization
{
	public abstract class FixedSizeObject : ISerializableObject
	{
		public int StreamSize { get { return Sizeof; } }
		public abstract int Sizeof { get; }
		public abstract void InitObject(FixedSizeObject obj);
		public abstract void Serialize(BinaryWriter writer);
		public abstract void Deserialize(BinaryReader reader);
	}
}
