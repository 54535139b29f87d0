// Stands in for the Unity engine: the baseline JPEG encoding behind Texture2D.EncodeToJPG
// (YCbCr without subsampling, the standard tables of the JPEG specification, Annex K).
using System;
using System.IO;

namespace UnityEngine
{
	internal static class JpegEncoder
	{
		static readonly int[] s_ZigZag =
		{
			0, 1, 8, 16, 9, 2, 3, 10, 17, 24, 32, 25, 18, 11, 4, 5,
			12, 19, 26, 33, 40, 48, 41, 34, 27, 20, 13, 6, 7, 14, 21, 28,
			35, 42, 49, 56, 57, 50, 43, 36, 29, 22, 15, 23, 30, 37, 44, 51,
			58, 59, 52, 45, 38, 31, 39, 46, 53, 60, 61, 54, 47, 55, 62, 63
		};

		static readonly int[] s_LumaQuant =
		{
			16, 11, 10, 16, 24, 40, 51, 61, 12, 12, 14, 19, 26, 58, 60, 55,
			14, 13, 16, 24, 40, 57, 69, 56, 14, 17, 22, 29, 51, 87, 80, 62,
			18, 22, 37, 56, 68, 109, 103, 77, 24, 35, 55, 64, 81, 104, 113, 92,
			49, 64, 78, 87, 103, 121, 120, 101, 72, 92, 95, 98, 112, 100, 103, 99
		};

		static readonly int[] s_ChromaQuant =
		{
			17, 18, 24, 47, 99, 99, 99, 99, 18, 21, 26, 66, 99, 99, 99, 99,
			24, 26, 56, 99, 99, 99, 99, 99, 47, 66, 99, 99, 99, 99, 99, 99,
			99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99,
			99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99
		};

		static readonly byte[] s_DcLumaBits = { 0, 1, 5, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0 };
		static readonly byte[] s_DcChromaBits = { 0, 3, 1, 1, 1, 1, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0 };
		static readonly byte[] s_DcValues = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
		static readonly byte[] s_AcLumaBits = { 0, 2, 1, 3, 3, 2, 4, 3, 5, 5, 4, 4, 0, 0, 1, 0x7d };
		static readonly byte[] s_AcChromaBits = { 0, 2, 1, 2, 4, 4, 3, 4, 7, 5, 4, 4, 0, 1, 2, 0x77 };

		static readonly byte[] s_AcLumaValues =
		{
			0x01, 0x02, 0x03, 0x00, 0x04, 0x11, 0x05, 0x12, 0x21, 0x31, 0x41, 0x06, 0x13, 0x51, 0x61, 0x07,
			0x22, 0x71, 0x14, 0x32, 0x81, 0x91, 0xa1, 0x08, 0x23, 0x42, 0xb1, 0xc1, 0x15, 0x52, 0xd1, 0xf0,
			0x24, 0x33, 0x62, 0x72, 0x82, 0x09, 0x0a, 0x16, 0x17, 0x18, 0x19, 0x1a, 0x25, 0x26, 0x27, 0x28,
			0x29, 0x2a, 0x34, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3a, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48, 0x49,
			0x4a, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58, 0x59, 0x5a, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68, 0x69,
			0x6a, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7a, 0x83, 0x84, 0x85, 0x86, 0x87, 0x88, 0x89,
			0x8a, 0x92, 0x93, 0x94, 0x95, 0x96, 0x97, 0x98, 0x99, 0x9a, 0xa2, 0xa3, 0xa4, 0xa5, 0xa6, 0xa7,
			0xa8, 0xa9, 0xaa, 0xb2, 0xb3, 0xb4, 0xb5, 0xb6, 0xb7, 0xb8, 0xb9, 0xba, 0xc2, 0xc3, 0xc4, 0xc5,
			0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xd2, 0xd3, 0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0xd9, 0xda, 0xe1, 0xe2,
			0xe3, 0xe4, 0xe5, 0xe6, 0xe7, 0xe8, 0xe9, 0xea, 0xf1, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8,
			0xf9, 0xfa
		};

		static readonly byte[] s_AcChromaValues =
		{
			0x00, 0x01, 0x02, 0x03, 0x11, 0x04, 0x05, 0x21, 0x31, 0x06, 0x12, 0x41, 0x51, 0x07, 0x61, 0x71,
			0x13, 0x22, 0x32, 0x81, 0x08, 0x14, 0x42, 0x91, 0xa1, 0xb1, 0xc1, 0x09, 0x23, 0x33, 0x52, 0xf0,
			0x15, 0x62, 0x72, 0xd1, 0x0a, 0x16, 0x24, 0x34, 0xe1, 0x25, 0xf1, 0x17, 0x18, 0x19, 0x1a, 0x26,
			0x27, 0x28, 0x29, 0x2a, 0x35, 0x36, 0x37, 0x38, 0x39, 0x3a, 0x43, 0x44, 0x45, 0x46, 0x47, 0x48,
			0x49, 0x4a, 0x53, 0x54, 0x55, 0x56, 0x57, 0x58, 0x59, 0x5a, 0x63, 0x64, 0x65, 0x66, 0x67, 0x68,
			0x69, 0x6a, 0x73, 0x74, 0x75, 0x76, 0x77, 0x78, 0x79, 0x7a, 0x82, 0x83, 0x84, 0x85, 0x86, 0x87,
			0x88, 0x89, 0x8a, 0x92, 0x93, 0x94, 0x95, 0x96, 0x97, 0x98, 0x99, 0x9a, 0xa2, 0xa3, 0xa4, 0xa5,
			0xa6, 0xa7, 0xa8, 0xa9, 0xaa, 0xb2, 0xb3, 0xb4, 0xb5, 0xb6, 0xb7, 0xb8, 0xb9, 0xba, 0xc2, 0xc3,
			0xc4, 0xc5, 0xc6, 0xc7, 0xc8, 0xc9, 0xca, 0xd2, 0xd3, 0xd4, 0xd5, 0xd6, 0xd7, 0xd8, 0xd9, 0xda,
			0xe2, 0xe3, 0xe4, 0xe5, 0xe6, 0xe7, 0xe8, 0xe9, 0xea, 0xf2, 0xf3, 0xf4, 0xf5, 0xf6, 0xf7, 0xf8,
			0xf9, 0xfa
		};

		// cos((2x + 1) u pi / 16) at [x * 8 + u].
		static readonly double[] s_Cos = BuildCos();

		static double[] BuildCos()
		{
			double[] table = new double[64];
			for (int x = 0; x < 8; x++)
				for (int u = 0; u < 8; u++)
					table[x * 8 + u] = Math.Cos((2 * x + 1) * u * Math.PI / 16);
			return table;
		}

		// Codes and their lengths by symbol, built from a table's counts per length.
		sealed class Huffman
		{
			public readonly int[] Code = new int[256];
			public readonly int[] Length = new int[256];

			public Huffman(byte[] bits, byte[] values)
			{
				int code = 0, k = 0;
				for (int length = 1; length <= 16; length++)
				{
					for (int i = 0; i < bits[length - 1]; i++)
					{
						Code[values[k]] = code++;
						Length[values[k]] = length;
						k++;
					}
					code <<= 1;
				}
			}
		}

		sealed class BitWriter
		{
			readonly Stream m_Out;
			int m_Buffer;
			int m_Count;

			public BitWriter(Stream output)
			{
				m_Out = output;
			}

			public void Write(int code, int length)
			{
				for (int i = length - 1; i >= 0; i--)
				{
					m_Buffer = (m_Buffer << 1) | ((code >> i) & 1);
					if (++m_Count == 8)
						Emit();
				}
			}

			void Emit()
			{
				m_Out.WriteByte((byte)m_Buffer);
				if (m_Buffer == 0xff)
					m_Out.WriteByte(0);
				m_Buffer = 0;
				m_Count = 0;
			}

			public void Flush()
			{
				while (m_Count != 0)
					Write(1, 1);
			}
		}

		public static byte[] Encode(Color32[] pixels, int width, int height, int quality)
		{
			quality = Mathf.Clamp(quality, 1, 100);
			int scale = quality < 50 ? 5000 / quality : 200 - quality * 2;
			int[] lumaQ = Scale(s_LumaQuant, scale);
			int[] chromaQ = Scale(s_ChromaQuant, scale);
			Huffman dcLuma = new Huffman(s_DcLumaBits, s_DcValues);
			Huffman acLuma = new Huffman(s_AcLumaBits, s_AcLumaValues);
			Huffman dcChroma = new Huffman(s_DcChromaBits, s_DcValues);
			Huffman acChroma = new Huffman(s_AcChromaBits, s_AcChromaValues);

			MemoryStream output = new MemoryStream();
			output.Write(new byte[] { 0xff, 0xd8, 0xff, 0xe0, 0, 16, (byte)'J', (byte)'F', (byte)'I', (byte)'F', 0, 1, 1, 0, 0, 1, 0, 1, 0, 0 }, 0, 20);
			WriteQuant(output, 0, lumaQ);
			WriteQuant(output, 1, chromaQ);
			output.Write(new byte[] { 0xff, 0xc0, 0, 17, 8, (byte)(height >> 8), (byte)height, (byte)(width >> 8), (byte)width, 3, 1, 0x11, 0, 2, 0x11, 1, 3, 0x11, 1 }, 0, 19);
			WriteHuffman(output, 0x00, s_DcLumaBits, s_DcValues);
			WriteHuffman(output, 0x10, s_AcLumaBits, s_AcLumaValues);
			WriteHuffman(output, 0x01, s_DcChromaBits, s_DcValues);
			WriteHuffman(output, 0x11, s_AcChromaBits, s_AcChromaValues);
			output.Write(new byte[] { 0xff, 0xda, 0, 12, 3, 1, 0x00, 2, 0x11, 3, 0x11, 0, 63, 0 }, 0, 14);

			BitWriter bits = new BitWriter(output);
			float[] y = new float[64], cb = new float[64], cr = new float[64];
			int dcY = 0, dcCb = 0, dcCr = 0;
			for (int by = 0; by < height; by += 8)
				for (int bx = 0; bx < width; bx += 8)
				{
					for (int i = 0; i < 64; i++)
					{
						int px = Math.Min(bx + (i & 7), width - 1);
						int row = Math.Min(by + (i >> 3), height - 1);
						// Texture rows run bottom to top, JPEG rows top to bottom.
						Color32 c = pixels[(height - 1 - row) * width + px];
						y[i] = 0.299f * c.r + 0.587f * c.g + 0.114f * c.b - 128f;
						cb[i] = -0.168736f * c.r - 0.331264f * c.g + 0.5f * c.b;
						cr[i] = 0.5f * c.r - 0.418688f * c.g - 0.081312f * c.b;
					}
					dcY = EncodeBlock(bits, y, lumaQ, dcY, dcLuma, acLuma);
					dcCb = EncodeBlock(bits, cb, chromaQ, dcCb, dcChroma, acChroma);
					dcCr = EncodeBlock(bits, cr, chromaQ, dcCr, dcChroma, acChroma);
				}
			bits.Flush();
			output.WriteByte(0xff);
			output.WriteByte(0xd9);
			return output.ToArray();
		}

		static int[] Scale(int[] table, int scale)
		{
			int[] result = new int[64];
			for (int i = 0; i < 64; i++)
				result[i] = Mathf.Clamp((table[i] * scale + 50) / 100, 1, 255);
			return result;
		}

		static void WriteQuant(Stream output, int id, int[] table)
		{
			output.Write(new byte[] { 0xff, 0xdb, 0, 67, (byte)id }, 0, 5);
			for (int i = 0; i < 64; i++)
				output.WriteByte((byte)table[s_ZigZag[i]]);
		}

		static void WriteHuffman(Stream output, int classAndId, byte[] bits, byte[] values)
		{
			int length = 2 + 1 + 16 + values.Length;
			output.Write(new byte[] { 0xff, 0xc4, (byte)(length >> 8), (byte)length, (byte)classAndId }, 0, 5);
			output.Write(bits, 0, 16);
			output.Write(values, 0, values.Length);
		}

		// Forward DCT, quantization, then the DC difference and the run-length coded AC values.
		static int EncodeBlock(BitWriter bits, float[] block, int[] quant, int previousDc, Huffman dc, Huffman ac)
		{
			// Separable DCT: along the rows, then down the columns.
			double[] rows = new double[64];
			for (int yy = 0; yy < 8; yy++)
				for (int u = 0; u < 8; u++)
				{
					double sum = 0;
					for (int xx = 0; xx < 8; xx++)
						sum += block[yy * 8 + xx] * s_Cos[xx * 8 + u];
					rows[yy * 8 + u] = sum;
				}
			int[] q = new int[64];
			for (int v = 0; v < 8; v++)
				for (int u = 0; u < 8; u++)
				{
					double sum = 0;
					for (int yy = 0; yy < 8; yy++)
						sum += rows[yy * 8 + u] * s_Cos[yy * 8 + v];
					double cu = u == 0 ? Math.Sqrt(0.5) : 1.0;
					double cv = v == 0 ? Math.Sqrt(0.5) : 1.0;
					q[v * 8 + u] = (int)Math.Round(0.25 * cu * cv * sum / quant[v * 8 + u]);
				}

			int diff = q[0] - previousDc;
			int size = BitSize(diff);
			bits.Write(dc.Code[size], dc.Length[size]);
			if (size > 0)
				bits.Write(diff < 0 ? diff + (1 << size) - 1 : diff, size);

			int run = 0;
			for (int k = 1; k < 64; k++)
			{
				int value = q[s_ZigZag[k]];
				if (value == 0)
				{
					run++;
					continue;
				}
				while (run > 15)
				{
					bits.Write(ac.Code[0xf0], ac.Length[0xf0]);
					run -= 16;
				}
				size = BitSize(value);
				int symbol = (run << 4) | size;
				bits.Write(ac.Code[symbol], ac.Length[symbol]);
				bits.Write(value < 0 ? value + (1 << size) - 1 : value, size);
				run = 0;
			}
			if (run > 0)
				bits.Write(ac.Code[0], ac.Length[0]);
			return q[0];
		}

		static int BitSize(int value)
		{
			value = Math.Abs(value);
			int size = 0;
			while (value > 0)
			{
				size++;
				value >>= 1;
			}
			return size;
		}
	}
}
