using System;
using System.Text;

namespace com.syvanex.io
{
	/// <summary>
	/// Reads and writes the wire format: int, short, long and float at fixed width in big-endian
	/// order, byte and bool as one byte, lengths and counts as compact_uint32, strings and Octets
	/// as a compact byte count followed by the bytes. Writes append at Count; reads advance
	/// position(), and reading past Count throws MarshalException.
	/// </summary>
	public class OctetsStream : Octets
	{
		private int pos;

		public OctetsStream(int capacity) : base(new byte[Math.Max(capacity, 16)], 0)
		{
		}

		public OctetsStream(Octets data) : base(data.getBytes())
		{
		}

		private OctetsStream(byte[] bytes, int size) : base(bytes, size)
		{
		}

		/// <summary>
		/// Reads the given block in place, without copying it.
		/// </summary>
		public static OctetsStream wrap(Octets data)
		{
			OctetsStream os = data as OctetsStream;
			return os != null ? new OctetsStream(os.buffer, os.count) : new OctetsStream(data.buffer, data.size());
		}

		/// <summary>
		/// The write cursor, which is also the length; it may be moved back to overwrite.
		/// </summary>
		public int Count
		{
			get { return count; }
			set
			{
				Reserve(value);
				count = value;
			}
		}

		public int position()
		{
			return pos;
		}

		public OctetsStream position(int p)
		{
			pos = p;
			return this;
		}

		public int remain()
		{
			return count - pos;
		}

		public OctetsStream clear()
		{
			count = 0;
			pos = 0;
			return this;
		}

		private void Reserve(int size)
		{
			if (size > buffer.Length)
			{
				byte[] bigger = new byte[Math.Max(size, buffer.Length * 2)];
				Array.Copy(buffer, bigger, count);
				buffer = bigger;
			}
		}

		private OctetsStream Put(byte b)
		{
			Reserve(count + 1);
			buffer[count++] = b;
			return this;
		}

		private OctetsStream Put(byte[] bytes, int n)
		{
			Reserve(count + n);
			Array.Copy(bytes, 0, buffer, count, n);
			count += n;
			return this;
		}

		private OctetsStream PutBigEndian(long v, int width)
		{
			for (int shift = (width - 1) * 8; shift >= 0; shift -= 8)
			{
				Put((byte)(v >> shift));
			}
			return this;
		}

		private void Need(int n)
		{
			if (n < 0 || pos + n > count)
			{
				throw new MarshalException();
			}
		}

		private long GetBigEndian(int width)
		{
			Need(width);
			long v = 0;
			for (int i = 0; i < width; i++)
			{
				v = (v << 8) | buffer[pos++];
			}
			return v;
		}

		public OctetsStream marshal(byte b)
		{
			return Put(b);
		}

		public OctetsStream marshal(bool b)
		{
			return Put((byte)(b ? 1 : 0));
		}

		public OctetsStream marshal(short v)
		{
			return PutBigEndian(v, 2);
		}

		public OctetsStream marshal(int v)
		{
			return PutBigEndian(v, 4);
		}

		public OctetsStream marshal(long v)
		{
			return PutBigEndian(v, 8);
		}

		public OctetsStream marshal(float v)
		{
			return marshal(BitConverter.ToInt32(BitConverter.GetBytes(v), 0));
		}

		public OctetsStream marshal(Octets o)
		{
			compact_uint32(o.size());
			return Put(o.getBytes(), o.size());
		}

		public OctetsStream marshal(string s, string encoding)
		{
			return marshal(Octets.wrap(s ?? "", encoding));
		}

		public OctetsStream marshal(string s)
		{
			return marshal(s, "utf-8");
		}

		public OctetsStream marshal(Marshal m)
		{
			return m.marshal(this);
		}

		/// <summary>
		/// Below 0x80 one byte; below 0x4000 two bytes marked 10; below 0x20000000 four bytes
		/// marked 110; else 0xE0 and the four bytes.
		/// </summary>
		public OctetsStream compact_uint32(int v)
		{
			uint x = (uint)v;
			if (x < 0x80) return Put((byte)x);
			if (x < 0x4000) return PutBigEndian(x | 0x8000, 2);
			if (x < 0x20000000) return PutBigEndian(x | 0xC0000000, 4);
			Put(0xE0);
			return PutBigEndian(x, 4);
		}

		public int uncompact_uint32()
		{
			Need(1);
			byte first = buffer[pos];
			if (first < 0x80) return (int)GetBigEndian(1);
			if (first < 0xC0) return (int)(GetBigEndian(2) & 0x3FFF);
			if (first < 0xE0) return (int)(GetBigEndian(4) & 0x1FFFFFFF);
			Need(5);
			pos++;
			return (int)GetBigEndian(4);
		}

		public byte unmarshal_byte()
		{
			return (byte)GetBigEndian(1);
		}

		public bool unmarshal_boolean()
		{
			return GetBigEndian(1) != 0;
		}

		public short unmarshal_short()
		{
			return (short)GetBigEndian(2);
		}

		public int unmarshal_int()
		{
			return (int)GetBigEndian(4);
		}

		public long unmarshal_long()
		{
			return GetBigEndian(8);
		}

		public float unmarshal_float()
		{
			return BitConverter.ToSingle(BitConverter.GetBytes(unmarshal_int()), 0);
		}

		public Octets unmarshal_Octets()
		{
			int n = uncompact_uint32();
			Need(n);
			byte[] bytes = new byte[n];
			Array.Copy(buffer, pos, bytes, 0, n);
			pos += n;
			return new Octets(bytes);
		}

		public string unmarshal_String(Encoding encoding)
		{
			byte[] bytes = unmarshal_Octets().getBytes();
			return encoding.GetString(bytes);
		}

		public string unmarshal_String(string encoding)
		{
			return unmarshal_String(Encoding.GetEncoding(encoding));
		}

		public string unmarshal_String()
		{
			return unmarshal_String("utf-8");
		}
	}
}
