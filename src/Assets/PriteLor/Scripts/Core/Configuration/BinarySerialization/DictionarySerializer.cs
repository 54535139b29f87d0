/*
 * Encodes a dictionary whose keys are a primitive type into a flat byte stream of records, and
 * decodes such a stream back. Each record is the key's bytes, a one-byte type tag, then the
 * value's bytes. Static maps link each CLR type to a tag, and each tag to a writer and a reader
 * delegate. Serialize creates an instance whose list of visited dictionaries is shared by nested
 * calls, so a value that is itself a Dictionary<byte, object> or Dictionary<int, object> becomes
 * its own length-prefixed blob. Reading needs no instance: _Read keeps consuming records while a
 * byte counter, lowered by every reader through its ref parameter, stays positive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization
{
	public class DictionarySerializer
	{
		/// <summary>
		/// These numeric values are the wire format: changing one stops data written with the old
		/// value from being read back. Undefined has no reader or writer.
		/// </summary>
		private enum Types : byte
		{
			Undefined			= 0x00,
			Double				= 0x01,
			String				= 0x02,
			Guid				= 0x03,
			Binary				= 0x05,
			Boolean				= 0x08,
			DateTime			= 0x09,
			Int16				= 0x0F,
			Int32				= 0x10,
			Int64				= 0x12,
			Byte				= 0x13,
			BinaryDictionary	= 0x14,
			Float				= 0x15,
			IntDictionary		= 0x16
		}

		/// <summary>
		/// The serializer is passed in so nested dictionaries reuse its list of visited
		/// dictionaries.
		/// </summary>
		private delegate void WriterHandler(DictionarySerializer serializer, BinaryWriter writer, object obj);
		/// <summary>
		/// Each reader subtracts from length exactly the bytes it consumed, which is what ends the
		/// loop in _Read.
		/// </summary>
		private delegate object ReaderHandler(BinaryReader reader, ref int length);

		/// <summary>
		/// DateTime values are stored as ticks relative to this epoch. A read returns a Utc-kind
		/// value because AddTicks keeps Epoch's Kind.
		/// </summary>
		private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

		/// <summary>
		/// Lookup is by exact runtime type, so a type with no entry here makes _Write throw
		/// ArgumentException. Dictionary&lt;string, object&gt; is one such type.
		/// </summary>
		private static readonly Dictionary<System.Type, Types> _valueTypeMap;

		/// <summary>
		/// Entries are added and never removed, so the same dictionary instance reached twice
		/// within one Serialize call is rejected, even when it is not part of a cycle.
		/// </summary>
		private readonly List<System.Collections.IDictionary> _dictionaries = new List<System.Collections.IDictionary>();

		private static readonly Dictionary<Types, WriterHandler> _WritersMap;
		private static readonly Dictionary<Types, ReaderHandler> _ReadersMap;

		static DictionarySerializer()
		{
			_valueTypeMap = new Dictionary<Type, Types>
			{
				{typeof(short), Types.Int16},
				{typeof(int), Types.Int32},
				{typeof(long), Types.Int64},
				{typeof(bool), Types.Boolean},
				{typeof(string), Types.String},
				{typeof(double), Types.Double},
				{typeof(float), Types.Float},
				{typeof(Guid), Types.Guid},
				{typeof(DateTime), Types.DateTime},
				{typeof(byte[]), Types.Binary},
				{typeof(byte), Types.Byte},
				{typeof(Dictionary<byte, object>), Types.BinaryDictionary},
				{typeof(Dictionary<int, object>), Types.IntDictionary}
			};

			_WritersMap = new Dictionary<Types, WriterHandler>
			{
				{Types.Int16, _WriteInt16},
				{Types.Int32, _WriteInt32},
				{Types.Int64, _WriteInt64},
				{Types.Boolean, _WriteBoolean},
				{Types.String, _WriteString},
				{Types.Double, _WriteDouble},
				{Types.Float, _WriteFloat},
				{Types.Guid, _WriteGuid},
				{Types.DateTime, _WriteDateTime},
				{Types.Binary, _WriteBinary},
				{Types.Byte, _WriteByte},
				{Types.BinaryDictionary, _WriteBinaryDictionary<byte>},
				{Types.IntDictionary, _WriteBinaryDictionary<int>}
			};

			_ReadersMap = new Dictionary<Types, ReaderHandler>
			{
				{Types.Int16, _ReadInt16},
				{Types.Int32, _ReadInt32},
				{Types.Int64, _ReadInt64},
				{Types.Boolean, _ReadBoolean},
				{Types.String, _ReadString},
				{Types.Double, _ReadDouble},
				{Types.Float, _ReadFloat},
				{Types.Guid, _ReadGuid},
				{Types.DateTime, _ReadDateTime},
				{Types.Binary, _ReadBinary},
				{Types.Byte, _ReadByte},
				{Types.BinaryDictionary, _ReadBinaryDictionary<byte>},
				{Types.IntDictionary, _ReadBinaryDictionary<int>}
			};
		}

		private DictionarySerializer() { }

		/// <summary>
		/// Uses the same instance so the visited check carries into the child. The child's bytes go
		/// out through the Binary writer as a 4-byte length followed by the bytes. The
		/// BinaryDictionary or IntDictionary tag written before this value tells the reader which
		/// key type to decode.
		/// </summary>
		private static void _WriteBinaryDictionary<TKey>(DictionarySerializer serializer, BinaryWriter writer, object obj)
		{
			var bytes = serializer._SerializeLevel((Dictionary<TKey, object>)obj);
			_WritersMap[Types.Binary](serializer, writer, bytes);
		}

		private static void _WriteByte(DictionarySerializer serializer, BinaryWriter writer, object obj)
		{
			writer.Write((byte)obj);
		}

		/// <summary>
		/// The Int32 length prefix means an empty array is written as 4 zero bytes.
		/// </summary>
		private static void _WriteBinary(DictionarySerializer serializer, BinaryWriter writer, object obj)
		{
			var arr = (byte[])obj;
			writer.Write(arr.Length);
			writer.Write(arr);
		}

		/// <summary>
		/// The value is negative for times before Epoch. Kind is ignored, so a local time is stored
		/// by its wall-clock ticks. For example, one day after Epoch is written as 864000000000.
		/// </summary>
		private static void _WriteDateTime(DictionarySerializer serializer, BinaryWriter writer, object obj)
		{
			var value = ((DateTime)obj).Subtract(Epoch).Ticks;
			writer.Write(value);
		}

		/// <summary>
		/// Writes 16 bytes, which _ReadGuid reads back with new Guid(byte[16]).
		/// </summary>
		private static void _WriteGuid(DictionarySerializer serializer, BinaryWriter writer, object obj)
		{
			writer.Write(((Guid)obj).ToByteArray());
		}

		private static void _WriteFloat(DictionarySerializer serializer, BinaryWriter writer, object obj)
		{
			writer.Write((float)obj);
		}

		private static void _WriteDouble(DictionarySerializer serializer, BinaryWriter writer, object obj)
		{
			writer.Write((double)obj);
		}

		/// <summary>
		/// The prefix is the UTF-8 byte count, not the character count, so "é" is written with
		/// length 2.
		/// </summary>
		private static void _WriteString(DictionarySerializer serializer, BinaryWriter writer, object obj)
		{
			var bytes = Encoding.UTF8.GetBytes((string)obj);
			writer.Write(bytes.Length);
			writer.Write(bytes);
		}

		/// <summary>
		/// _ReadBoolean treats only 0x01 as true.
		/// </summary>
		private static void _WriteBoolean(DictionarySerializer serializer, BinaryWriter writer, object obj)
		{
			writer.Write((bool)obj ? (byte)0x01 : (byte)0x00);
		}

		private static void _WriteInt64(DictionarySerializer serializer, BinaryWriter writer, object obj)
		{
			writer.Write((Int64)obj);
		}

		private static void _WriteInt32(DictionarySerializer serializer, BinaryWriter writer, object obj)
		{
			writer.Write((Int32)obj);
		}

		private static void _WriteInt16(DictionarySerializer serializer, BinaryWriter writer, object obj)
		{
			writer.Write((Int16)obj);
		}

		/// <summary>
		/// _ReadBinary reads the blob and charges length with 4 plus the blob's size. The blob is
		/// then decoded as a complete dictionary with object values.
		/// </summary>
		private static object _ReadBinaryDictionary<TKey>(BinaryReader reader, ref int length)
		{

			return Deserialize<TKey, object>((byte[])_ReadersMap[Types.Binary](reader, ref length));
		}

		private static object _ReadByte(BinaryReader reader, ref int length)
		{
			--length;
			return reader.ReadByte();
		}

		/// <summary>
		/// Charges the prefix as well as the payload: a 10-byte array lowers length by 14.
		/// </summary>
		private static object _ReadBinary(BinaryReader reader, ref int length)
		{
			var len = reader.ReadInt32();
			length -= len + 4;
			return reader.ReadBytes(len);
		}

		private static object _ReadDateTime(BinaryReader reader, ref int length)
		{
			length -= 8;
			return Epoch.AddTicks(reader.ReadInt64());
		}

		private static object _ReadGuid(BinaryReader reader, ref int length)
		{
			length -= 16;
			return new Guid(reader.ReadBytes(16));
		}

		private static object _ReadFloat(BinaryReader reader, ref int length)
		{
			length -= 4;
			return reader.ReadSingle();
		}

		private static object _ReadDouble(BinaryReader reader, ref int length)
		{
			length -= 8;
			return reader.ReadDouble();
		}

		private static object _ReadString(BinaryReader reader, ref int length)
		{
			var len = reader.ReadInt32();

			var bytes = reader.ReadBytes(len);

			length -= (len + 4);
			return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
		}

		private static object _ReadBoolean(BinaryReader reader, ref int length)
		{
			--length;
			return reader.ReadByte() == 0x01;
		}

		private static object _ReadInt64(BinaryReader reader, ref int length)
		{
			length -= 8;
			return reader.ReadInt64();
		}

		private static object _ReadInt32(BinaryReader reader, ref int length)
		{
			length -= 4;
			return reader.ReadInt32();
		}

		private static object _ReadInt16(BinaryReader reader, ref int length)
		{
			length -= 2;
			return reader.ReadInt16();
		}

		/// <summary>
		/// A fresh instance per call gives each top-level serialization its own visited list.
		/// TValue plays no part in choosing tags, because each value is typed by its runtime type.
		/// </summary>
		public static byte[] Serialize<TKey, TValue>(Dictionary<TKey, TValue> dictionary)
		{
			return new DictionarySerializer()._SerializeLevel(dictionary);
		}

		/// <summary>
		/// The dictionary is registered before writing, so a child that refers back to an ancestor
		/// throws ArgumentException. ToArray returns only the bytes actually written, not the
		/// initial capacity.
		/// </summary>
		private byte[] _SerializeLevel<TKey, TValue>(Dictionary<TKey, TValue> dictionary)
		{
            if (_dictionaries.Contains(dictionary))
            {
                throw new ArgumentException("recurcive dictionary");
            }

			_dictionaries.Add(dictionary);

			using (var stream = new MemoryStream(1000000))
			using (var writer = new BinaryWriter(stream))
			{
				_Write(dictionary, writer);
				return stream.ToArray();
			}
		}

		/// <summary>
		/// The key writer is chosen once, from the first non-null entry's key type, and reused for
		/// every later key. Entries with null values are dropped, so they come back as missing
		/// keys, and an empty dictionary yields an empty array. Example: {7: true} becomes four
		/// bytes for 7, then tag 0x08, then 0x01, six bytes in all.
		/// </summary>
		private void _Write<TKey, TValue>(Dictionary<TKey, TValue> dictionary, BinaryWriter writer)
		{
			WriterHandler handler = null;

			foreach (var kvp in dictionary)
			{
				if (kvp.Value == null) continue;

				if (handler == null)
				{
					Types domType;
					if (!_valueTypeMap.TryGetValue(kvp.Key.GetType(), out domType))
						throw new ArgumentException();
					if (!_WritersMap.TryGetValue(domType, out handler))
						throw new ArgumentException();
				}

				handler(this, writer, kvp.Key);

				Types type;
				// An unsupported value type, such as decimal, throws here after its key has
				// already been written to this level's stream.
				if (!_valueTypeMap.TryGetValue(kvp.Value.GetType(), out type))
					throw new ArgumentException();

				writer.Write((byte)type);

				_WritersMap[type](this, writer, kvp.Value);
			}
		}

		/// <summary>
		/// The input is copied into a new stream and read until all objectData.Length bytes are
		/// accounted for. An empty array gives an empty dictionary.
		/// </summary>
		public static Dictionary<TKey, TValue> Deserialize<TKey, TValue>(byte[] objectData)
		{
			using (var stream = new MemoryStream())
			{
				stream.Write(objectData, 0, objectData.Length);
				stream.Position = 0;
				using (var reader = new BinaryReader(stream))
				{
					return _Read<TKey, TValue>(reader, objectData.Length);
				}
			}
		}

		/// <summary>
		/// Keys carry no tag, so their reader comes from TKey. Example: the six-byte record above
		/// starts with length 6, drops to 2 after the key, to 1 after the tag, and to 0 after the
		/// Boolean, which ends the loop. A repeated key keeps its last value. An unmapped tag such
		/// as 0x00 throws KeyNotFoundException.
		/// </summary>
		private static Dictionary<TKey, TValue> _Read<TKey, TValue>(BinaryReader reader, int length)
		{
			var res = new Dictionary<TKey, TValue>();

			Types domestic;
			if (!_valueTypeMap.TryGetValue(typeof (TKey), out domestic))
				throw new ArgumentException();

			ReaderHandler domesticHandler;
			if (!_ReadersMap.TryGetValue(domestic, out domesticHandler))
				throw new ArgumentException();
			
			ReaderHandler byteReader;
			if (!_ReadersMap.TryGetValue(Types.Byte, out byteReader))
				throw new ArgumentException();

			while (length > 0)
			{
				var key = (TKey)domesticHandler(reader, ref length);

				var type = (Types)byteReader(reader, ref length);

				res[key] = (TValue)_ReadersMap[type](reader, ref length);
			}

			return res;
		}
	}
}
