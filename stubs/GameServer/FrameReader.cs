// Plain stand-in of the game's servers: the server side of the frame format (compact type, compact size, body).
using System;
using System.IO;
using com.syvanex.io;

namespace GameServer
{
    /// <summary>
    /// Collects the bytes read from one client and cuts them into whole frames; a frame whose bytes are
    /// still missing waits for the next read.
    /// </summary>
    public class FrameReader
    {
        /// <summary>Larger bodies are taken as a broken stream.</summary>
        public const int MaxBody = 1 << 20;

        byte[] buffer = new byte[4096];
        int count;

        public void Append(byte[] data, int n)
        {
            if (count + n > buffer.Length)
                Array.Resize(ref buffer, Math.Max(count + n, buffer.Length * 2));
            Array.Copy(data, 0, buffer, count, n);
            count += n;
        }

        /// <summary>Takes the next whole frame off the buffer; false while it is incomplete.</summary>
        public bool Next(out int type, out OctetsStream body)
        {
            type = 0;
            body = null;
            int typeLength = CompactLength(0);
            if (typeLength == 0 || CompactLength(typeLength) == 0 || count < typeLength + CompactLength(typeLength))
                return false;
            OctetsStream os = OctetsStream.wrap(Octets.wrap(buffer, count));
            type = os.uncompact_uint32();
            int size = os.uncompact_uint32();
            if (size < 0 || size > MaxBody)
                throw new InvalidDataException("frame of " + size + " bytes");
            int start = os.position();
            if (count - start < size)
                return false;
            byte[] bytes = new byte[size];
            Array.Copy(buffer, start, bytes, 0, size);
            body = new OctetsStream(new Octets(bytes));
            count -= start + size;
            Array.Copy(buffer, start + size, buffer, 0, count);
            return true;
        }

        /// <summary>Bytes of the compact number starting at <paramref name="at"/>, read off its first byte; 0 if not there yet.</summary>
        int CompactLength(int at)
        {
            if (at >= count) return 0;
            byte first = buffer[at];
            return first < 0x80 ? 1 : first < 0xC0 ? 2 : first < 0xE0 ? 4 : 5;
        }

        /// <summary>
        /// Reads the stream until it ends, handing each frame's message, as the codecs decode it, to
        /// handle in turn; a frame of a type no codec knows is passed over. A link that breaks or
        /// sends a broken frame ends the reading as its close does.
        /// </summary>
        public static void ReadAll(Stream stream, Action<xio.Protocol> handle)
        {
            var reader = new FrameReader();
            var buf = new byte[4096];
            try
            {
                int n;
                while ((n = stream.Read(buf, 0, buf.Length)) > 0)
                {
                    reader.Append(buf, n);
                    int type;
                    OctetsStream body;
                    while (reader.Next(out type, out body))
                    {
                        xio.Protocol p = CodecManager.getCodec(type);
                        if (p == null) continue;
                        p.unmarshal(body);
                        handle(p);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidDataException) { }
        }

        /// <summary>Writes p's frame to the stream, one writer at a time; a link that is gone takes nothing.</summary>
        public static void Write(Stream stream, xio.Protocol p)
        {
            byte[] frame = Frame(p);
            try
            {
                lock (stream) stream.Write(frame, 0, frame.Length);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
        }

        /// <summary>One frame as it goes on the wire.</summary>
        public static byte[] Frame(xio.Protocol p)
        {
            byte[] body = new OctetsStream(64).marshal(p).getBytes();
            byte[] header = new OctetsStream(10).compact_uint32(p.getType()).compact_uint32(body.Length).getBytes();
            byte[] frame = new byte[header.Length + body.Length];
            header.CopyTo(frame, 0);
            body.CopyTo(frame, header.Length);
            return frame;
        }
    }
}
