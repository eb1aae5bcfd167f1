/*
 * Builds a fixed-size RS485 LED request with command 0x5003. Bytes 0–1 and the last byte are
 * fixed. The setters write the node number into bytes 2–3, a position/direction byte into 4, a
 * color byte into 5, and carNumLen text bytes from byte 6.
 */
using TordeNia.CardSystem.Server.Packages;
using System;
using System.Text;

namespace TordeNia.ParkLotSystem.Server.Packages
{
    public class Led20RS485ReqPackage : ReqPackage
    {
        public Led20RS485ReqPackage(int carNumLen)
        {
            // With carNumLen 3 the data is 10 bytes: the text fills bytes 6–8 and 0x3E sits at
            // byte 9, which DisplayText never overwrites.
            Data = new byte[7 + carNumLen];
            Data[0] = (byte)0x2f;
            Data[1] = (byte)0x50;
            Data[7 + carNumLen - 1] = (byte)0x3e;
            Command = (ushort)0x5003U;
            ReqRes = 0;

            _carNumLen = carNumLen;
        }

        private int _carNumLen = 3;
        public int NodePlace
        {
            set
            {
                // The number is written as right-aligned text: 5 becomes "05" and 123 becomes
                // "23".
                var arr = StringToBytes(value.ToString(), 2);
                Array.Copy(arr, 0, Data, 2, 2);
            }
        }

        public string PosAndDirect
        {
            set
            {
                var arr = Encoding.Default.GetBytes(value);
                if (arr != null && arr.Length > 0)
                    Data[4] = arr[0];
            }
        }

        public byte Color
        {
            set
            {
                // Only the first character of the decimal text is kept: 7 gives '7' and 12 gives
                // '1'.
                var arr = Encoding.Default.GetBytes(value.ToString());
                Data[5] = arr[0];
            }
        }

        public string DisplayText
        {
            set
            {
                var arr = StringToBytes(value, _carNumLen);
                for (int i = 0; i < _carNumLen; i++)
                {
                    Data[6 + i] = arr[i];
                }
            }
        }


        /// <summary>
        /// Copies the last num bytes of the encoded value right-aligned and pads the left with
        /// ASCII '0'; an empty value leaves all num bytes at zero.
        /// </summary>
        private byte[] StringToBytes(string value, int num)
        {
            byte[] arr = new byte[num];

            var arr2 = Encoding.Default.GetBytes(value);
            if (arr2 != null && arr2.Length > 0)
            {
                int i = arr.Length - 1;
                for (int j = arr2.Length - 1; i >= 0 && j >= 0; i--, j--)
                {
                    arr[i] = arr2[j];
                }

                if (i >= 0)
                {
                    for (; i >= 0; i--)
                    {
                        arr[i] = (byte)'0';
                    }
                }
            }
            return arr;
        }
    }
}
