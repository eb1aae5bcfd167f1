/*
 * Fixed 14-byte packet header whose properties read and write fields at fixed offsets in one
 * buffer: Verify at 0-1, Length at 2-3, SrcAddr at 4-5, DestAddr at 6-7, FlowNo at 8-9, Command at
 * 10-11, ReqRes at 12 and Status at 13. The 16-bit fields go through the supplied IByteConvert, so
 * byte order depends on it, and ByteConvert gives big-endian. BytePack fills Buffer directly when
 * unpacking and copies it whole when packing.
 */
namespace TordeNia.CardSystem.Server.Packages
{
	internal class HeaderPackage
	{
		private IByteConvert _convert;
		private byte[] _buffer;

		public byte[] Buffer {
            get { return _buffer; }
            // A replacement buffer must hold at least 14 bytes, because the properties index up to
            // 13.
            internal set { _buffer = value;  }
        }

		internal HeaderPackage(IByteConvert convert)
		{
			this._convert = convert;
			// A new header is all zeros, so any field left unset serialises as 0.
			this._buffer = new byte[14];
		}
		public ushort Verify
		{
			get
			{
				// The checksum sits first but covers bytes 2 onward, so it is excluded from its
				// own calculation.
				var temp = new byte[]{ _buffer[0], _buffer[1] }; 
				return _convert.TwoByteToUshort(temp);
			}
			set
			{
				byte[] tempB = _convert.UshortToTwoByte(value);
				_buffer[0] =tempB[0];
				_buffer[1] =tempB[1];
			}
		}
		public ushort Length
		{
			get
			{
				var temp = new byte[] { _buffer[2],_buffer[3] };
				return _convert.TwoByteToUshort(temp);
			}
			set
			{
				var tempB = _convert.UshortToTwoByte(value);
				_buffer[2] = tempB[0];
				_buffer[3] = tempB[1];
			}	
		}
		public ushort SrcAddr
		{
			get
			{
				var temp = new byte[] { _buffer[4], _buffer[5] };
				return _convert.TwoByteToUshort(temp);
			}
			set
			{
				var tempB = _convert.UshortToTwoByte(value);
				_buffer[4] = tempB[0];
				_buffer[5] = tempB[1];
			}	
		}
		public ushort DestAddr
		{
			get
			{
				var temp = new byte[] { _buffer[6], _buffer[7] };
				return _convert.TwoByteToUshort(temp);
			}
			set
			{
				var tempB = _convert.UshortToTwoByte(value);
				_buffer[6] = tempB[0];
				_buffer[7] = tempB[1];
			}	
		}
        public ushort FlowNo
        {
            get
            {
                var temp = new byte[] { _buffer[8], _buffer[9] };
                return _convert.TwoByteToUshort(temp);
            }
            set
            {
                var tempB = _convert.UshortToTwoByte(value);
                _buffer[8] = tempB[0];
                _buffer[9] = tempB[1];
            }
        }

		public ushort Command
		{
			get
			{
				var temp = new byte[] { _buffer[10], _buffer[11] };
				return _convert.TwoByteToUshort(temp);
			}
			set
			{
				var tempB = _convert.UshortToTwoByte(value);
				_buffer[10] =tempB[0];
				_buffer[11] =tempB[1];
			}	
		}

		public byte ReqRes
        {
            get => _buffer[12];
            set => _buffer[12] = value;
        }

        public byte Status
		{
			get => _buffer[13];
			set => _buffer[13] = value;
		}
	}
}
