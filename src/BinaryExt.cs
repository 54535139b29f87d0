/*
 * Stores a byte array as an Int32 length prefix followed by its bytes, and ReadBytes reads that
 * layout back.
 */
using System.IO;

public static class BinaryExt
{
    public static void WriteBytes(this BinaryWriter writer, byte[] bytes)
    {
        writer.Write(bytes.Length);
        writer.Write(bytes);
    }

    public static byte[] ReadBytes(this BinaryReader reader)
    {
        int length = reader.ReadInt32();
        return reader.ReadBytes(length);
    }
}
