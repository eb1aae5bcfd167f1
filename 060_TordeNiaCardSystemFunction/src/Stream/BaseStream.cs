/*
 * Defines a positioned binary reader and writer. Derived types supply the size, the current
 * position and the primitive reads and writes. This class adds, on top of them, overloads that
 * take an offset and helpers for length-prefixed strings. Each offset overload first assigns
 * Position and then calls the matching current-position method, so the stream is left wherever
 * that call ends. A string is stored as a length prefix followed by its encoded bytes. The prefix
 * is 16 bits for ReadString and WriteString and 8 bits for ReadByteString and WriteByteString.
 */
using System;
using System.Text;

namespace TordeNia.CardSystem.Function.Stream
{
    /// <summary>
    /// 基本流
    /// </summary>
    public abstract class BaseStream : IDisposable
    {
        #region 属性
        /// <summary>
        /// 获取流的长度
        /// </summary>
        public abstract int Size { get; }
        /// <summary>
        /// 获取或设置当前位置
        /// </summary>
        public abstract int Position { get; set; }
        #endregion

        #region 表达式

        /// <summary>
        /// Used by every string overload that takes no Encoding. Reader and writer must agree on
        /// the encoding; in GB2312 one Chinese character takes two bytes while ASCII letters take
        /// one.
        /// </summary>
        protected static Encoding DEFAULT_ENCODING = Encoding.GetEncoding("gb2312");
        #endregion

        #region 方法
        /// <summary>
        /// 从当前位置开始读一个字节
        /// </summary>
        /// <returns>一个字节</returns>
        public abstract byte ReadByte();

        /// <summary>
        /// 从当前位置开始读一个双字节整数
        /// </summary>
        /// <returns>一个双字节的整数值</returns>
        public abstract short ReadInt16();

        public abstract ushort ReadUInt16();

        public abstract int ReadInt32();

        public abstract uint ReadUInt32();

        public abstract long ReadInt64();

        public abstract ulong ReadUInt64();

        public abstract float ReadSingle();

        public abstract double ReadDouble();

        /// <summary>
        /// Here offset is an index into outBuffer, not a stream position, unlike the first
        /// parameter of the offset overloads further down.
        /// </summary>
        public abstract void Read(byte[] outBuffer, int offset, int count);

        /// <summary>
        /// The caller must guarantee count writable bytes at outPtr, and both implementers and
        /// callers need an unsafe context.
        /// </summary>
        public abstract unsafe void Read(byte* outPtr, int count);

        public abstract void WriteByte(byte value);

        public abstract void WriteInt16(Int16 value);

        public abstract void WriteUInt16(UInt16 value);

        public abstract void WriteInt32(Int32 value);

        public abstract void WriteUInt32(UInt32 value);

        public abstract void WriteInt64(Int64 value);

        public abstract void WriteUInt64(UInt64 value);

        public abstract void WriteSingle(float value);

        public abstract void WriteDouble(double value);

        public abstract void Write(byte[] buffer, int bufferOffset, int count);

        public abstract unsafe void Write(byte* ptr, int count);

        /// <summary>
        /// Example: ReadByte(10) sets Position to 10 and reads there. With an implementation that
        /// advances after reading, such as SectionStream, Position is left at 11.
        /// </summary>
        public byte ReadByte(int offset)
        {
            Position = offset;
            return ReadByte();
        }

        public short ReadInt16(int offset)
        {
            Position = offset;
            return ReadInt16();
        }

        public UInt16 ReadUInt16(int offset)
        {
            Position = offset;
            return ReadUInt16();
        }

        public Int32 ReadInt32(int offset)
        {
            Position = offset;
            return ReadInt32();
        }

        public UInt32 ReadUInt32(int offset)
        {
            Position = offset;
            return ReadUInt32();
        }

        public Int64 ReadInt64(int offset)
        {
            Position = offset;
            return ReadInt64();
        }

        public UInt64 ReadUInt64(int offset)
        {
            Position = offset;
            return ReadUInt64();
        }

        public float ReadSingle(int offset)
        {
            Position = offset;
            return ReadSingle();
        }

        public double ReadDouble(int offset)
        {
            Position = offset;
            return ReadDouble();
        }

        /// <summary>
        /// Two different offsets: the first is the stream position, while bufferOffset is the index
        /// in outBuffer where the bytes are stored.
        /// </summary>
        public void Read(int offset, byte[] outBuffer, int bufferOffset, int count)
        {
            Position = offset;
            Read(outBuffer, bufferOffset, count);
        }

        public unsafe void Read(int offset, byte* outPtr, int count)
        {
            Position = offset;
            Read(outPtr, count);
        }

        public void WriteByte(int offset, byte value)
        {
            Position = offset;
            WriteByte(value);
        }

        public void WriteInt16(int offset, short value)
        {
            Position = offset;
            WriteInt16(value);
        }

        public void WriteUInt16(int offset, UInt16 value)
        {
            Position = offset;
            WriteUInt16(value);
        }

        public void WriteInt32(int offset, int value)
        {
            Position = offset;
            WriteInt32(value);
        }

        public void WriteUInt32(int offset, UInt32 value)
        {
            Position = offset;
            WriteUInt32(value);
        }

        public void WriteInt64(int offset, long value)
        {
            Position = offset;
            WriteInt64(value);
        }

        public void WriteUInt64(int offset, UInt64 value)
        {
            Position = offset;
            WriteUInt64(value);
        }

        public void WriteSingle(int offset, float value)
        {
            Position = offset;
            WriteSingle(value);
        }

        public void WriteDouble(int offset, double value)
        {
            Position = offset;
            WriteDouble(value);
        }

        public void Write(int offset, byte[] buffer, int bufferOffset, int count)
        {
            Position = offset;
            Write(buffer, bufferOffset, count);
        }

        public unsafe void Write(int offset, byte* ptr, int count)
        {
            Position = offset;
            Write(ptr, count);
        }
        #endregion

        /// <summary>
        /// 从当前位置开始读一个字符串
        /// </summary>
        /// <param name="encode"></param>
        /// <returns></returns>
        public string ReadString(Encoding encode)
        {
            // Reads a 16-bit length and then exactly that many bytes, so a stored string holds at
            // most 65535 encoded bytes. A length of 0 reads no content and returns an empty
            // string.
            UInt16 len = ReadUInt16();
            byte[] bts = new byte[len];
            this.Read(bts, 0, bts.Length);
            return encode.GetString(bts);
        }

        /// <summary>
        /// 从当前位置开始读一个字符串
        /// </summary>
        /// <returns></returns>
        public string ReadString()
        {
            // Example: "AB" is stored as the prefix 2 followed by two bytes, so the position moves
            // by 4 in total.
            return this.ReadString(DEFAULT_ENCODING);
        }

        /// <summary>
        /// 从指定的偏移量开始读一个字符串
        /// </summary>
        /// <param name="offset">偏移量</param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public string ReadString(int offset, Encoding encode)
        {
            Position = offset;
            return ReadString(encode);
        }

        /// <summary>
        /// 从指定的偏移量开始读一个字符串
        /// </summary>
        /// <param name="offset">偏移量</param>
        /// <returns></returns>
        public string ReadString(int offset)
        {
            return ReadString(offset, DEFAULT_ENCODING);
        }

        /// <summary>
        /// 在当前位置写入一个字符串
        /// </summary>
        /// <param name="value"></param>
        /// <param name="encode"></param>
        public void WriteString(string value, Encoding encode)
        {
            byte[] bts = encode.GetBytes(value);
            // The cast keeps only the low 16 bits of the length. For 70000 encoded bytes the
            // prefix is 4464, yet all 70000 bytes are written, and ReadString then reads back only
            // the first 4464.
            this.WriteUInt16((ushort)bts.Length);
            this.Write(bts, 0, bts.Length);
        }

        /// <summary>
        /// 在当前位置写入一个字符串,以GB2312编码
        /// </summary>
        /// <param name="value"></param>
        public void WriteString(string value)
        {
            WriteString(value, DEFAULT_ENCODING);
        }

        /// <summary>
        /// 在指定位置写入一个字符串
        /// </summary>
        /// <param name="offset">偏移量</param>
        /// <param name="value"></param>
        /// <param name="encode"></param>
        public void WriteString(int offset, string value, Encoding encode)
        {
            Position = offset;
            WriteString(value, encode);
        }

        /// <summary>
        /// 在指定位置写入一个字符串,以GB2312编码
        /// </summary>
        /// <param name="offset">偏移量</param>
        /// <param name="value"></param>
        public void WriteString(int offset, string value)
        {
            WriteString(offset, value, DEFAULT_ENCODING);
        }

        /// <summary>
        /// 读取一个字长度加内容的字符串
        /// </summary>
        /// <param name="encode"></param>
        /// <returns></returns>
        public string ReadByteString(Encoding encode)
        {
            // Same as ReadString but with a one-byte length, which limits the content to 255
            // bytes.
            byte len = ReadByte();
            byte[] bts = new byte[len];
            this.Read(bts, 0, bts.Length);
            return encode.GetString(bts);
        }

        /// <summary>
        /// 读取一个字长度加内容的字符串,以GB2312编码
        /// </summary>
        /// <returns></returns>
        public string ReadByteString()
        {
            return this.ReadByteString(DEFAULT_ENCODING);
        }

        /// <summary>
        /// 从指定偏移量读取一个字长度加内容的字符串
        /// </summary>
        /// <param name="offset">偏移量</param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public string ReadByteString(int offset, Encoding encode)
        {
            Position = offset;
            return ReadByteString(encode);
        }

        /// <summary>
        /// 从指定偏移量读取一个字长度加内容的字符串,以GB2312编码
        /// </summary>
        /// <param name="offset">偏移量</param>
        /// <returns></returns>
        public string ReadByteString(int offset)
        {
            return ReadByteString(offset, DEFAULT_ENCODING);
        }

        /// <summary>
        /// 以一个字(byte)编码字符串格式写入内容
        /// </summary>
        /// <param name="value"></param>
        /// <param name="encode"></param>
        public void WriteByteString(string value, Encoding encode)
        {
            byte[] bts = encode.GetBytes(value);
            // The cast keeps only the low 8 bits: 300 encoded bytes store the prefix 44 but still
            // write all 300 bytes.
            this.WriteByte((byte)bts.Length);
            this.Write(bts, 0, bts.Length);
        }

        /// <summary>
        /// 以一个字(byte)编码字符串格式写入内容,以GB2312编码
        /// </summary>
        /// <param name="value"></param>
        public void WriteByteString(string value)
        {
            WriteByteString(value, DEFAULT_ENCODING);
        }

        /// <summary>
        /// 以一个字(byte)编码字符串格式写指定偏移位置
        /// </summary>
        /// <param name="value"></param>
        /// <param name="encode"></param>
        /// <param name="offset"></param>
        public void WriteByteString(int offset, string value, Encoding encode)
        {
            // Setting Position goes through the derived type's setter, so an offset outside its
            // range fails there before anything is written.
            this.Position = offset;
            WriteByteString(value, encode);
        }

        /// <summary>
        /// 以一个字(byte)编码字符串格式写指定偏移位置,以GB2312编码
        /// </summary>
        /// <param name="value"></param>
        /// <param name="offset"></param>
        public void WriteByteString(int offset, string value)
        {
            WriteByteString(offset, value, DEFAULT_ENCODING);
        }

        /// <summary>
        /// Each implementation decides what is released. SectionStream, for example, only drops its
        /// reference to the stream it wraps.
        /// </summary>
        public abstract void Dispose();
    }
}
