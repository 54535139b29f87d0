/*
 * Extension methods that run an ISerializableObject's stream-based Serialize and Deserialize over
 * in-memory byte arrays.
 */
using System.IO;
using Assets.DravonexFramework.Scripts.Core.Configuration.BinarySerialization;

namespace Assets.PriteLor.Scripts.Core.Configuration.BinarySerialization
{
	public static class SerializableObjectExt
	{

		/// <summary>
		/// StreamSize only sets the initial capacity. ToArray returns however many bytes were
		/// written, so a StreamSize of 0 still works.
		/// </summary>
		public static byte[] Serialize(this ISerializableObject obj)
		{
			using (var memoryStream = new MemoryStream(obj.StreamSize))
			using (var writer = new BinaryWriter(memoryStream))
			{
				obj.Serialize(writer);
				return memoryStream.ToArray();
			}
		}

		/// <summary>
		/// Copies the count bytes starting at from into a new stream positioned at 0, so the object
		/// reads only that slice.
		/// </summary>
		public static void Deserialize(this ISerializableObject obj, byte[] bytes, int from, int count)
		{
			using (var ms = new MemoryStream())
			{
				ms.Write(bytes, from, count);
				ms.Position = 0;
				using (var reader = new BinaryReader(ms))
				{
					obj.Deserialize(reader);
				}
			}
		}

		public static void Deserialize(this ISerializableObject obj, byte[] bytes)
		{
			obj.Deserialize(bytes, 0, bytes.Length);
		}
	}
}
