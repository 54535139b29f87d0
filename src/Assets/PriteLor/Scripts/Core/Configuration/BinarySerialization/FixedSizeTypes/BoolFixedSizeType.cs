/*
 * Wraps one bool as a FixedSizeObject. BinaryWriter writes it as a single byte and BinaryReader
 * reads it back, which matches Sizeof 1.
 */
using System.IO;

namespace Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization.FixedSizeTypes
{
	public class BoolFixedSizeType : FixedSizeObject
	{
		private bool booleanValue;

		public BoolFixedSizeType() { }

		public BoolFixedSizeType(bool booleanValue)
		{
			this.booleanValue = booleanValue;
		}

		public bool Value
		{
			get { return booleanValue; }
			set { booleanValue = value; }
		}

		public override void Serialize(BinaryWriter writer)
		{
			writer.Write(booleanValue);
		}

		public override void Deserialize(BinaryReader reader)
		{
			booleanValue = reader.ReadBoolean();
		}

		public override int Sizeof { get { return 1; } }

		/// <summary>
		/// Copies the value from another BoolFixedSizeType. Null or any other type logs an error
		/// and leaves the current value unchanged.
		/// </summary>
		public override void InitObject(FixedSizeObject obj)
		{
			var other = obj as BoolFixedSizeType;
			if (other == null)
			{
				global::DravonexFramework.DebugController.LogError<global::DravonexFramework.ILogContext>("Error! BoolFixedSizeType.InitObject() - incorrect type of argrument.", null);
				return;
			}
			booleanValue = other.booleanValue;
		}
	}
}
