using System;

/// <summary>
/// Reads a socket frame: ints are 4 bytes, big-endian (network order).
/// </summary>
public class StreamClass
{
	private byte[] _data;
	private int _position;

	public StreamClass(byte[] data)
	{
		_data = data;
	}

	public int readInt()
	{
		if (_position + 4 > _data.Length)
		{
			throw new IndexOutOfRangeException("readInt past the end");
		}
		int value = (_data[_position] << 24) | (_data[_position + 1] << 16) | (_data[_position + 2] << 8) | _data[_position + 3];
		_position += 4;
		return value;
	}

	/// <summary>
	/// Null when fewer than length bytes are left.
	/// </summary>
	public byte[] readBytes(int length)
	{
		if (length < 0 || _position + length > _data.Length)
		{
			return null;
		}
		byte[] bytes = new byte[length];
		Array.Copy(_data, _position, bytes, 0, length);
		_position += length;
		return bytes;
	}

	public static byte[] getBytes(int value)
	{
		return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
	}
}
