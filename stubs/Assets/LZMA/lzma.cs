// Stand-in for the LZMA plugin's lzma class: unpacks an LZMA buffer (.lzma layout: 5 property bytes, then the unpacked size as 8 bytes little-endian, then the stream) through SharpCompress.
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

public static class lzma
{
	// With hasSizeHeader false the stream follows the property bytes at once; outputSize, when
	// above 0, gives the unpacked size instead of the header. A size of -1 in the header means
	// the stream ends with an end marker.
	public static byte[] decompressBuffer(byte[] inBuffer, bool hasSizeHeader, int outputSize)
	{
		byte[] properties = new byte[5];
		Array.Copy(inBuffer, 0, properties, 0, properties.Length);
		int offset = properties.Length;
		long size = -1;
		if (hasSizeHeader)
		{
			size = BitConverter.ToInt64(inBuffer, offset);
			offset += 8;
		}
		if (outputSize > 0)
		{
			size = outputSize;
		}
		using (MemoryStream input = new MemoryStream(inBuffer, offset, inBuffer.Length - offset))
		using (LzmaStream stream = new LzmaStream(properties, input, input.Length, size))
		using (MemoryStream output = new MemoryStream())
		{
			stream.CopyTo(output);
			return output.ToArray();
		}
	}
}
