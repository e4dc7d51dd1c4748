using System;
using System.Text;

namespace com.syvanex.io
{
	/// <summary>
	/// An opaque block of bytes; equality compares the contents.
	/// </summary>
	public class Octets
	{
		internal byte[] buffer;
		internal int count;

		public Octets() : this(new byte[0])
		{
		}

		public Octets(byte[] bytes) : this(bytes, bytes.Length)
		{
		}

		protected Octets(byte[] bytes, int size)
		{
			buffer = bytes;
			count = size;
		}

		/// <summary>
		/// Shares the array, without copying; only its first size bytes belong to the result.
		/// </summary>
		public static Octets wrap(byte[] bytes, int size)
		{
			return new Octets(bytes, size);
		}

		public static Octets wrap(string text, string encoding)
		{
			return new Octets(Encoding.GetEncoding(encoding).GetBytes(text));
		}

		public int size()
		{
			return count;
		}

		/// <summary>
		/// A copy of exactly size() bytes.
		/// </summary>
		public byte[] getBytes()
		{
			byte[] bytes = new byte[count];
			Array.Copy(buffer, bytes, count);
			return bytes;
		}

		public override bool Equals(object obj)
		{
			Octets o = obj as Octets;
			if (o == null || o.count != count) return false;
			for (int i = 0; i < count; i++)
			{
				if (buffer[i] != o.buffer[i]) return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int h = count;
			for (int i = 0; i < count; i++)
			{
				h = h * 31 + buffer[i];
			}
			return h;
		}
	}
}
