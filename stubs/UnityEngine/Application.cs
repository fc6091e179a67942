// A stand-in for the game engine, written for the game's scripts in src/:
// level loading, quitting and a placeholder screenshot (there is no renderer here).
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine;

public static class Application
{
	static uint[] crcTable;

	public static void LoadLevel(string name) { Host.pendingLevel = name; }

	public static void Quit() { Host.quitRequested = true; }

	// Writes a blank (black) RGB PNG of the screen's size.
	public static void CaptureScreenshot(string filename)
	{
		int w = Screen.width, h = Screen.height;
		var header = new MemoryStream();
		WriteInt(header, w);
		WriteInt(header, h);
		header.Write(new byte[] { 8, 2, 0, 0, 0 });
		var pixels = new MemoryStream();
		using (var z = new ZLibStream(pixels, CompressionLevel.Optimal, true))
		{
			var row = new byte[1 + w * 3];
			for (int y = 0; y < h; y++) z.Write(row);
		}
		using var file = File.Create(filename);
		file.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
		WriteChunk(file, "IHDR", header.ToArray());
		WriteChunk(file, "IDAT", pixels.ToArray());
		WriteChunk(file, "IEND", new byte[0]);
	}

	static void WriteChunk(Stream s, string type, byte[] data)
	{
		byte[] typeBytes = Encoding.ASCII.GetBytes(type);
		WriteInt(s, data.Length);
		s.Write(typeBytes);
		s.Write(data);
		uint crc = Crc(Crc(0xFFFFFFFF, typeBytes), data) ^ 0xFFFFFFFF;
		WriteInt(s, (int)crc);
	}

	static void WriteInt(Stream s, int v) =>
		s.Write(new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });

	static uint Crc(uint crc, byte[] data)
	{
		if (crcTable == null)
		{
			crcTable = new uint[256];
			for (uint n = 0; n < 256; n++)
			{
				uint c = n;
				for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
				crcTable[n] = c;
			}
		}
		foreach (byte b in data) crc = crcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
		return crc;
	}
}
