/*
 * Wraps one int as a FixedSizeObject. BinaryWriter writes it as four little-endian bytes and
 * BinaryReader reads it back, which matches Sizeof 4.
 */
using System.IO;

namespace Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization.FixedSizeTypes
{
	public class IntFixedSizeType : FixedSizeObject
	{
		private int intValue;

		public IntFixedSizeType() { }

		public IntFixedSizeType(int intValue)
		{
			this.intValue = intValue;
		}

		public int Value
		{
			get { return intValue; }
			set { intValue = value; }
		}

		public override void Serialize(BinaryWriter writer)
		{
			writer.Write(intValue);
		}

		public override void Deserialize(BinaryReader reader)
		{
			intValue = reader.ReadInt32();
		}

		public override int Sizeof { get { return 4; } }

		/// <summary>
		/// Copies the value from another IntFixedSizeType. Null or any other type logs an error and
		/// leaves the current value unchanged.
		/// </summary>
		public override void InitObject(FixedSizeObject obj)
		{
			var other = obj as IntFixedSizeType;
			if (other == null)
			{
				global::DravonexFramework.DebugController.LogError<global::DravonexFramework.ILogContext>("Error! IntFixedSizeType.InitObject() - incorrect type of argrument.", null);
				return;
			}
			intValue = other.intValue;
		}
	}
}
