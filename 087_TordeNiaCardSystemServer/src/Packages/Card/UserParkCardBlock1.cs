/*
 * Exposes four time stamps stored back to back in the block's data, each four bytes long at
 * offsets 0, 4, 8 and 12, converted to and from DateTime by ByteHelper. Getters copy the four
 * bytes out. Setters copy the converted bytes in place, so the other stamps are not touched.
 */
namespace TordeNia.CardSystem.Server.Packages.Card
{
    using System;

    public class UserParkCardBlock1 : Block
    {
        public UserParkCardBlock1(byte[] data) : base(data)            
        {
        }


        public DateTime InDateTime
        {
            get
            {
                var bytes = new byte[4];
                // Copies into a fresh array so that the helper sees exactly the four bytes of this
                // stamp.
                Array.Copy(Data, 0, bytes, 0, 4);
                return ByteHelper.FourByteToDateTime(bytes);
            }
            set
            {
                var bytes = ByteHelper.DateTimeToFourByte(value);
                Array.Copy(bytes, 0, Data, 0, 4);
            }
        }

        public DateTime OutDateTime
        {
            get
            {
                var bytes = new byte[4];
                Array.Copy(Data, 4, bytes, 0, 4);
                return ByteHelper.FourByteToDateTime(bytes);
            }
            set
            {
                var bytes = ByteHelper.DateTimeToFourByte(value);
                // Writes only offsets 4 to 7 and leaves the entry time at 0 to 3 as it was.
                Array.Copy(bytes, 0, Data, 4, 4);
            }
        }

        public DateTime InDateTime1
        {
            get
            {
                var bytes = new byte[4];
                Array.Copy(Data, 8, bytes, 0, 4);
                return ByteHelper.FourByteToDateTime(bytes);
            }
            set
            {
                var bytes = ByteHelper.DateTimeToFourByte(value);
                Array.Copy(bytes, 0, Data, 8, 4);
            }
        }

        public DateTime OutDateTime1
        {
            get
            {
                var bytes = new byte[4];
                Array.Copy(Data, 12, bytes, 0, 4);
                // Offset 12 makes this the last stamp, so Data must hold at least 16 bytes.
                return ByteHelper.FourByteToDateTime(bytes);
            }
            set
            {
                var bytes = ByteHelper.DateTimeToFourByte(value);                
                Array.Copy(bytes, 0, Data, 12, 4);
            }
        }
    }
}
