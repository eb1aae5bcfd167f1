// Written for the build: the intercom's RTP packet (RFC 3550 fixed header) as the kiosk's call page builds and reads it.
using System;

namespace TordeNia.Touch.WinSound
{
    public class RTPPacket
    {
        /// <summary>
        /// This is the size of the fixed RTP header in bytes.
        /// </summary>
        public const int MinHeaderLength = 12;

        public int Version;
        public bool Padding;
        public bool Extension;
        public int CSRCCount;
        public bool Marker;
        public int PayloadType;
        public ushort SequenceNumber;
        public uint Timestamp;
        public uint SourceId;
        public int HeaderLength = MinHeaderLength;
        public byte[] Data;

        public RTPPacket() { }

        /// <summary>Reads a packet; Data stays null when the bytes are shorter than the header they announce.</summary>
        public RTPPacket(byte[] bytes)
        {
            // Input shorter than 12 bytes leaves every field at its default, with Data null and
            // HeaderLength 12.
            if (bytes == null || bytes.Length < MinHeaderLength) return;
            // Byte 0 holds the version in the top two bits, padding in 0x20, extension in 0x10 and
            // the CSRC count in the low four bits. For example, 0x80 gives version 2, no padding,
            // no extension and no CSRCs.
            Version = bytes[0] >> 6;
            Padding = (bytes[0] & 0x20) != 0;
            Extension = (bytes[0] & 0x10) != 0;
            CSRCCount = bytes[0] & 0x0F;
            Marker = (bytes[1] & 0x80) != 0;
            PayloadType = bytes[1] & 0x7F;
            // The multi-byte fields are read big-endian, most significant byte first.
            SequenceNumber = (ushort)((bytes[2] << 8) | bytes[3]);
            Timestamp = (uint)((bytes[4] << 24) | (bytes[5] << 16) | (bytes[6] << 8) | bytes[7]);
            SourceId = (uint)((bytes[8] << 24) | (bytes[9] << 16) | (bytes[10] << 8) | bytes[11]);
            // Each CSRC id takes 4 bytes, so a count of 2 gives a 20-byte header. The payload is
            // everything after that, so extension and padding bytes stay inside Data.
            HeaderLength = MinHeaderLength + CSRCCount * 4;
            if (bytes.Length < HeaderLength) return;
            Data = new byte[bytes.Length - HeaderLength];
            Array.Copy(bytes, HeaderLength, Data, 0, Data.Length);
        }

        public byte[] ToBytes()
        {
            // A null Data is sent as an empty payload.
            var payload = Data ?? new byte[0];
            var bytes = new byte[HeaderLength + payload.Length];
            bytes[0] = (byte)((Version << 6) | (Padding ? 0x20 : 0) | (Extension ? 0x10 : 0) | (CSRCCount & 0x0F));
            bytes[1] = (byte)((Marker ? 0x80 : 0) | (PayloadType & 0x7F));
            bytes[2] = (byte)(SequenceNumber >> 8);
            bytes[3] = (byte)SequenceNumber;
            bytes[4] = (byte)(Timestamp >> 24);
            bytes[5] = (byte)(Timestamp >> 16);
            bytes[6] = (byte)(Timestamp >> 8);
            bytes[7] = (byte)Timestamp;
            bytes[8] = (byte)(SourceId >> 24);
            bytes[9] = (byte)(SourceId >> 16);
            bytes[10] = (byte)(SourceId >> 8);
            bytes[11] = (byte)SourceId;
            // Only the 12 fixed bytes are written. When HeaderLength is larger than 12, the CSRC
            // bytes in between stay zero.
            Array.Copy(payload, 0, bytes, HeaderLength, payload.Length);
            return bytes;
        }
    }
}
