/*
 * Presents a fixed window of another BaseStream as a stream of its own, with positions counted
 * from the window's start. Every read or write first checks that the value fits in the rest of the
 * window. It then moves the underlying stream to the window start plus the relative position,
 * delegates the call, and advances the relative position. Because the underlying position is set
 * again on every call, several sections over one stream can be used in turn. A section built from
 * another section is flattened onto the innermost stream by adding the offsets.
 */
using System;

namespace TordeNia.CardSystem.Function.Stream
{
    /// <summary>
    /// 一段流(可支持嵌套)
    /// </summary>
    public class SectionStream : BaseStream, IDisposable
    {
        #region 成员
        /// <summary>
        /// The underlying stream, shared with and owned by whoever created this section.
        /// </summary>
        private BaseStream _Stream;
        /// <summary>
        /// The absolute start of the window in _Stream.
        /// </summary>
        private int _BasePosition = 0;//基础偏移量
        private int _RelatPosition = 0;//相对偏移量
        /// <summary>
        /// The window length. Position always stays between 0 and this value.
        /// </summary>
        private int _SectionSize = 0;//一段的长度
        #endregion

        #region 属性
        public override int Size
        {
            get { return _SectionSize; }
        }

        public override int Position
        {
            get { return this._RelatPosition; }
            set
            {
                // A value equal to _SectionSize is allowed and means the end of the window. A
                // negative value or anything beyond it throws OverflowException.
                if (value > this._SectionSize || value < 0)
                {
                    throw new OverflowException();
                }
                this._RelatPosition = value;
            }
        }

        internal BaseStream InnerStream
        {
            get { return this._Stream; }
        }

        /// <summary>
        /// Read together with InnerStream by the nesting constructor. Example: a parent whose base
        /// is 100, with relatOffset 8, gives a child based at 108 on the same inner stream.
        /// </summary>
        internal int BasePosition
        {
            get { return this._BasePosition; }
        }
        #endregion

        #region 方法
        /*** 注意,层属关系 **/
        /* { _BasePosition + _RelatPosition <= _Stream.Size } */
        /*** { _RelatPosition <= _SectionSize } ***/

        private void CheckPosition(int count)
        {
            // Example: base 10, size 8, Position 6. A 2-byte read passes because 6+2=8, but a
            // 4-byte read throws because 6+4=10 > 8. Nothing is read or moved when it throws.
            if (this.Position + count > this._SectionSize)
            {
                throw new OverflowException("偏移量超出范围");
            }
            // Re-seeks the shared inner stream on every call, because another section or a caller
            // may have moved it since the last one.
            this._Stream.Position = this._BasePosition + this.Position;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="stream">支持系统流读写操作的流</param>
        /// <param name="offset">流的开始读写偏移量</param>
        /// <param name="count">可读写的流长度</param>
        public SectionStream(BaseStream stream, int offset, int count)
        {
            // Only the end of the window is checked against stream.Size. For a nested section this
            // is the innermost stream's size, not the parent window.
            if (offset + count > stream.Size)
            {
                throw new Exception("area size overflow");
            }
            this._Stream = stream;
            this._BasePosition = offset;
            this._SectionSize = count;
            //复位到开始的相对位置
            this._Stream.Position = this._BasePosition;
            this._RelatPosition = 0;
        }

        /// <summary>
        /// 构造函数，分割一段嵌套的流
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="relatOffset"></param>
        /// <param name="count"></param>
        public SectionStream(SectionStream stream, int relatOffset, int count)
            : this(stream.InnerStream,
            stream.BasePosition + relatOffset, count)
        {

        }

        public override byte ReadByte()
        {
            this.CheckPosition(1);
            byte value = this._Stream.ReadByte();
            // Advancing through the Position setter checks the new value again. Every read and
            // write below follows the same check, delegate, advance pattern.
            this.Position = this.Position + 1;
            return value;
        }

        public override short ReadInt16()
        {
            this.CheckPosition(2);
            short value = this._Stream.ReadInt16();
            this.Position = this.Position + 2;
            return value;
        }

        public override UInt16 ReadUInt16()
        {
            this.CheckPosition(2);
            UInt16 value = this._Stream.ReadUInt16();
            this.Position = this.Position + 2;
            return value;
        }

        public override Int32 ReadInt32()
        {
            this.CheckPosition(4);
            Int32 value = this._Stream.ReadInt32();
            this.Position = this.Position + 4;
            return value;
        }

        public override UInt32 ReadUInt32()
        {
            this.CheckPosition(4);
            UInt32 value = this._Stream.ReadUInt32();
            this.Position = this.Position + 4;
            return value;
        }

        public override Int64 ReadInt64()
        {
            this.CheckPosition(8);
            Int64 value = this._Stream.ReadInt64();
            this.Position = this.Position + 8;
            return value;
        }

        public override UInt64 ReadUInt64()
        {
            this.CheckPosition(8);
            UInt64 value = this._Stream.ReadUInt64();
            this.Position = this.Position + 8;
            return value;
        }

        public override float ReadSingle()
        {
            this.CheckPosition(4);
            float value = this._Stream.ReadSingle();
            this.Position = this.Position + 4;
            return value;
        }

        public override double ReadDouble()
        {
            this.CheckPosition(8);
            double value = this._Stream.ReadDouble();
            this.Position = this.Position + 8;
            return value;
        }

        public override void Read(byte[] outBuffer, int offset, int count)
        {
            this.CheckPosition(count);
            // bufferOffset is passed unchanged to the inner stream. Only count is checked against
            // the window.
            this._Stream.Read(outBuffer, offset, count);
            this.Position = this.Position + count;
        }

        public override unsafe void Read(byte* outPtr, int count)
        {
            this.CheckPosition(count);
            this._Stream.Read(outPtr, count);
            this.Position = this.Position + count;
        }

        public override void WriteByte(byte value)
        {
            this.CheckPosition(1);
            this._Stream.WriteByte(value);
            this.Position = this.Position + 1;
        }

        public override void WriteInt16(Int16 value)
        {
            this.CheckPosition(2);
            this._Stream.WriteInt16(value);
            this.Position = this.Position + 2;
        }

        public override void WriteUInt16(UInt16 value)
        {
            this.CheckPosition(2);
            this._Stream.WriteUInt16(value);
            this.Position = this.Position + 2;
        }

        public override void WriteInt32(Int32 value)
        {
            this.CheckPosition(4);
            this._Stream.WriteInt32(value);
            this.Position = this.Position + 4;
        }

        public override void WriteUInt32(UInt32 value)
        {
            this.CheckPosition(4);
            this._Stream.WriteUInt32(value);
            this.Position = this.Position + 4;
        }

        public override void WriteInt64(Int64 value)
        {
            this.CheckPosition(8);
            this._Stream.WriteInt64(value);
            this.Position = this.Position + 8;
        }

        public override void WriteUInt64(UInt64 value)
        {
            this.CheckPosition(8);
            this._Stream.WriteUInt64(value);
            this.Position = this.Position + 8;
        }

        public override void WriteSingle(float value)
        {
            this.CheckPosition(4);
            this._Stream.WriteSingle(value);
            this.Position = this.Position + 4;
        }

        public override void WriteDouble(double value)
        {
            this.CheckPosition(8);
            this._Stream.WriteDouble(value);
            this.Position = this.Position + 8;
        }

        public override void Write(byte[] buffer, int bufferOffset, int count)
        {
            this.CheckPosition(count);
            this._Stream.Write(buffer, bufferOffset, count);
            this.Position = this.Position + count;
        }

        public override unsafe void Write(byte* ptr, int count)
        {
            this.CheckPosition(count);
            this._Stream.Write(ptr, count);
            this.Position = this.Position + count;
        }

        /// <summary>
        /// Only clears the reference. The inner stream is not disposed, and any later read or write
        /// on this section throws NullReferenceException in CheckPosition.
        /// </summary>
        public override void Dispose()
        {
            this._Stream = null;
        }
        #endregion
    }
}
