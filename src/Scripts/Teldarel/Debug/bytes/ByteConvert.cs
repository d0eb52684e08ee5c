/*
 * Writes integers into a buffer in little-endian order, with the least significant byte at the
 * offset.
 */
using System;

public class ByteConvert
{	
	public static Boolean GetBytes(Int32 val, byte[] outBytes, Int32 offset)
	{
		// Returns false without writing when fewer than 4 bytes remain. Writing 0x01020304 at
		// offset 0 gives bytes 04 03 02 01.
		if ((outBytes.Length-offset) >= 4)
		{
			outBytes[offset + 3] = (byte)(val >> 24);
			outBytes[offset + 2] = (byte)(val >> 16);
			outBytes[offset + 1] = (byte)(val >> 8);
			outBytes[offset + 0] = (byte)(val >> 0);
			return true;
		}
		return false;
	}
	
	public static Boolean GetBytes(UInt64 val, byte[] outBytes, Int32 offset)
	{
		if ((outBytes.Length-offset) >= 8)
		{
			int i = 0;
			for (int c = 0; c < 8; ++c)
			{
				outBytes[offset + c] = (byte)(val >> i);
				i += 8;
			}
			return true;
		}
		return false;
	}
}
