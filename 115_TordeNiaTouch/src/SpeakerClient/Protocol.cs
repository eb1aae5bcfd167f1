// Written for the build: framing of the intercom's TCP stream. LH frames are a 4-byte little-endian length header
// followed by that many bytes; Receive_LH gathers the stream and raises DataComplete once per whole frame.
using System;
using System.Collections.Generic;
using System.Text;

namespace TordeNia.Touch.SpeakerClient
{
    public enum ProtocolTypes
    {
        LH = 0,
    }

    public class Protocol
    {
        public delegate void DelegateDataComplete(object sender, byte[] data);
        public event DelegateDataComplete DataComplete;

        private const int HeaderLength = 4;
        private readonly ProtocolTypes m_Type;
        private readonly Encoding m_Encoding;
        /// <summary>
        /// Holds one byte buffer per sender object, so partial frames from different connections
        /// never mix. The dictionary lock covers only the lookup, while each buffer has its own
        /// lock for parsing.
        /// </summary>
        private readonly Dictionary<object, List<byte>> m_Pending = new Dictionary<object, List<byte>>();

        public Protocol(ProtocolTypes type, Encoding encoding)
        {
            m_Type = type;
            m_Encoding = encoding;
        }

        /// <summary>
        /// The header is BitConverter.GetBytes of the payload length, which follows the machine's
        /// byte order. On a little-endian machine, a 5-byte payload becomes a 9-byte frame starting
        /// 05 00 00 00.
        /// </summary>
        public byte[] ToBytes(byte[] data)
        {
            var frame = new byte[HeaderLength + data.Length];
            Array.Copy(BitConverter.GetBytes(data.Length), frame, HeaderLength);
            Array.Copy(data, 0, frame, HeaderLength, data.Length);
            return frame;
        }

        public void Receive_LH(object sender, byte[] bytes)
        {
            List<byte> buffer;
            lock (m_Pending)
            {
                if (!m_Pending.TryGetValue(sender, out buffer))
                    m_Pending[sender] = buffer = new List<byte>();
            }
            var frames = new List<byte[]>();
            lock (buffer)
            {
                buffer.AddRange(bytes);
                // One chunk can complete several frames or none. With 3 bytes buffered the loop
                // waits; with a header announcing 10, it waits until 14 bytes are present, then
                // removes that whole frame and leaves any remainder for the next call.
                while (buffer.Count >= HeaderLength)
                {
                    var length = BitConverter.ToInt32(buffer.GetRange(0, HeaderLength).ToArray(), 0);
                    if (buffer.Count < HeaderLength + length) break;
                    frames.Add(buffer.GetRange(HeaderLength, length).ToArray());
                    buffer.RemoveRange(0, HeaderLength + length);
                }
            }
            // Handlers run after the buffer lock is released, so a slow handler does not hold up
            // parsing for that sender.
            foreach (var frame in frames)
                DataComplete?.Invoke(sender, frame);
        }
    }
}
