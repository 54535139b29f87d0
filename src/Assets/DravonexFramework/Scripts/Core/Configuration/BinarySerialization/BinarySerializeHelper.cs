/*
 * BinaryWriter and BinaryReader extensions, plus size helpers, for a length-prefixed binary
 * format. Each collection is written as an Int32 count or byte length followed by its elements.
 * Every Read method must be paired with the Write method of the same shape, called in the same
 * order, because the stream carries no type or boundary markers. Numeric lists are packed with
 * BitConverter into one byte array, so their prefix is a byte length rather than an element count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization;

namespace Assets.DravonexFramework.Scripts.Core.Configuration.BinarySerialization {
    public static class BinarySerializeHelper {

        /// <summary>
        /// Size in bytes of a count-prefixed list: 4 for the prefix plus Count times the first
        /// item's Sizeof, so every item must share that size. For example, 3 items of 12 bytes give
        /// 40. A null or empty list gives just 4.
        /// </summary>
        public static int SizeOfFixedSizeObjects<T>(IList<T> list) where T : FixedSizeObject {
            if (list == null || list.Count < 1) {
                return sizeof(int);
            }
            return sizeof(int) + list.Count * list[0].Sizeof;
        }

        /// <summary>
        /// Size of a length-prefixed byte array, 4 plus the byte count. A null or empty array gives
        /// 4.
        /// </summary>
        public static int SizeOfByteArray(IList<byte> bytes) {
            if (bytes == null || bytes.Count < 1) {
                return sizeof(int);
            }
            return sizeof (int) + bytes.Count;
        }

        public static void WriteStringList(this BinaryWriter writer, List<String> list) {
            writer.Write(list.Count);
            for (var i = 0; i < list.Count; i++) {
                // BinaryWriter.Write(string) writes its own length prefix before the encoded
                // characters, and ReadString consumes it.
                writer.Write(list[i]);
            }
        }

        public static List<string> ReadStringList(this BinaryReader reader) {
            var count = reader.ReadInt32();
            var retval = new List<String>();

            for (var i = 0; i < count; i++) {
                retval.Add(reader.ReadString());
            }

            return retval;
        }

        public static void WriteByteArray(this BinaryWriter writer, byte[] bytes) {
            writer.Write(bytes.Length);
            writer.Write(bytes);
        }

        public static byte[] ReadByteArray(this BinaryReader reader) {
            var count = reader.ReadInt32();
            return reader.ReadBytes(count);
        }

        public static void WriteLongs(this BinaryWriter writer, List<Int64> longs) {
            // Each long takes eight bytes, so 2 longs give a 16-byte array written after a length
            // prefix of 16. The byte order follows BitConverter, which means the machine's
            // endianness.
            var bytes = new Byte[8*longs.Count];
            for (var i = 0; i < longs.Count; i++) {
                Array.Copy(BitConverter.GetBytes(longs[i]), 0, bytes, i*8, 8);
            }
            writer.WriteByteArray(bytes);
        }

        public static List<Int64> ReadLongs(this BinaryReader reader) {
            var bytes = reader.ReadByteArray();
            // Dividing the byte length by 8 recovers the element count. An empty array yields an
            // empty list.
            var retval = new List<Int64>(bytes.Length/8);
            for (var i = 0; i < bytes.Length; i += 8) {
                retval.Add(BitConverter.ToInt64(bytes, i));
            }

            return retval;
        }

        public static void WriteInts(this BinaryWriter writer, List<int> ints) {
            var bytes = new Byte[4 * ints.Count];
            for (var i = 0; i < ints.Count; i++) {
                Array.Copy(BitConverter.GetBytes(ints[i]), 0, bytes, i * 4, 4);
            }
            writer.WriteByteArray(bytes);
        }

        public static List<int> ReadInts(this BinaryReader reader) {
            var bytes = reader.ReadByteArray();
            var retval = new List<Int32>(bytes.Length / 4);
            for (var i = 0; i < bytes.Length; i += 4) {
                retval.Add(BitConverter.ToInt32(bytes, i));
            }

            return retval;
        }

        public static void WriteFloats(this BinaryWriter writer, List<float> floats) {
            var bytes = new Byte[4 * floats.Count];
            for (var i = 0; i < floats.Count; i++) {
                Array.Copy(BitConverter.GetBytes(floats[i]), 0, bytes, i * 4, 4);
            }
            writer.WriteByteArray(bytes);
        }

        public static List<float> ReadFloats(this BinaryReader reader) {
            var bytes = reader.ReadByteArray();
            var retval = new List<float>(bytes.Length / 4);
            for (var i = 0; i < bytes.Length; i += 4) {
                retval.Add(BitConverter.ToSingle(bytes, i));
            }

            return retval;
        }

        public static void WriteDateTime(this BinaryWriter writer, DateTime? dateTime) {
            if (!dateTime.HasValue) {
                // Null is stored as -1 ticks. DateTime ticks are never negative, so the sign tells
                // the two cases apart on read.
                writer.Write(-1L);
            } else {
                // The value is converted to UTC before its ticks are stored, so reading always
                // returns a Utc-kind value, whatever kind went in.
                writer.Write(dateTime.Value.ToUniversalTime().Ticks);
            }
        }

        public static DateTime? ReadDateTime(this BinaryReader reader) {
            var ticks = reader.ReadInt64();
            return ticks < 0 ? (DateTime?) null : new DateTime(ticks, DateTimeKind.Utc);
        }

        public static void WriteEnumList<T>(this BinaryWriter writer, List<T> list) where T : struct, IConvertible {
            if (!typeof(T).IsEnum) {
                throw new ArgumentException("T must be an enumerated type");
            }

            writer.Write(list.Count);
            foreach (var item in list) {
                // Each value goes through Convert.ChangeType to Int32, so enums backed by wider
                // types must hold values that fit in Int32.
                writer.Write((Int32) Convert.ChangeType(item, typeof(Int32)));
            }
        }

        public static List<T> ReadEnumList<T>(this BinaryReader reader) where T:struct, IConvertible, IComparable, IFormattable 
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }

            var count = reader.ReadInt32();
            var list = new List<T>(count);
            for (var i = 0; i < count; ++i) {
                // Enum.ToObject accepts any Int32, even one not defined in T, so unknown stored
                // values pass through as they are.
                list.Add((T) Enum.ToObject(typeof(T), reader.ReadInt32()));
            }
            return list;
        }
    }
}
