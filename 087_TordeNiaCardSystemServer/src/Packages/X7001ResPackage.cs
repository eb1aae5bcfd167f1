/*
 * Decodes a device information reply. Byte 0 is the device type and bytes 1 to 6 the MAC, followed
 * by three IPv4 addresses and three big-endian 32-bit addresses up to byte 30. For device type 5,
 * one byte per CAN-attached device follows from byte 31. Two static tables, filled once by the
 * static constructor, turn type codes into names. Every property reads Data on demand, and the
 * enumerable ones are lazy, so their code runs only when iterated.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages
{
    public class X7001ResPackage : ResPackage
    {
        /// <summary>
        /// Shared by all instances and filled only in the static constructor; the two tables differ
        /// at codes 0 and 5, and code 11 exists only in the first.
        /// </summary>
        private static Dictionary<int, string> _dic;
        private static Dictionary<int, string> _canDic;
        private static readonly object _lock;

        static X7001ResPackage()
        {
            _lock = new object();
            _dic = new Dictionary<int, string>();
            _dic.Add(0, "控制机");
            _dic.Add(1, "计数器");
            _dic.Add(2, "折扣机");
            _dic.Add(3, "寻车机");
            _dic.Add(4, "门禁引导区");
            _dic.Add(5, "节点(通信转换板)");
            _dic.Add(6, "车位引导");
            _dic.Add(7, "梯控");
            _dic.Add(8, "门禁机多控");
            _dic.Add(9, "门禁机单控");
            _dic.Add(10, "门禁机嵌入式");
            _dic.Add(11, "PC停车收费端");

            _canDic = new Dictionary<int, string>();
            _canDic.Add(0, "无");
            _canDic.Add(1, "计数器");
            _canDic.Add(2, "折扣机");
            _canDic.Add(3, "寻车机");
            _canDic.Add(4, "门禁引导区");
            _canDic.Add(5, "控制机");
            _canDic.Add(6, "车位引导");
            _canDic.Add(7, "梯控");
            _canDic.Add(8, "门禁机多控");
            _canDic.Add(9, "门禁机单控");
            _canDic.Add(10, "门禁机嵌入式");
        }

        public byte DeviceType
        {
            get { return this.Data[0]; }
        }

        /// <summary>
        /// TryGetValue sets text to null when the code is missing, so an unknown code such as 12
        /// returns null, not the empty string it started with.
        /// </summary>
        public static string ParseDeviceType(byte deviceType)
        {
            var text = string.Empty;
            _dic.TryGetValue(deviceType, out text);
            return text;
        }

        /// <summary>
        /// Same lookup on the CAN table; code 0 has a name, so empty positions still produce text,
        /// while codes 11 and up give null.
        /// </summary>
        public static string ParseCanDeviceType(byte canDeviceType)
        {
            var text = string.Empty;
            _canDic.TryGetValue(canDeviceType, out text);
            return text;
        }

        public string DeviceTypeDisplay
        {
            get { return ParseDeviceType(DeviceType); }
        }

        public string Mac
        {
            get 
            {
                var sb = new StringBuilder();
                var bytes = new byte[6];
                // Takes the six bytes right after the type byte and renders them through
                // BytesToHexString.
                System.Array.Copy(Data, 1, bytes, 0, 6);

                return BytesToHexString(bytes);
            }
        }

        public string ServerIP
        {
            // ServerIP, SubNet and Gateway each take four bytes at offsets 7, 11 and 15 and print
            // them as dotted decimal, so bytes C0 A8 01 0A give 192.168.1.10.
            get { return FourByteToIP(Data, 7); }
        }

        public string SubNet
        {
            get { return FourByteToIP(Data, 11); }
        }

        private string FourByteToIP(byte[] bytes, int start)
        {
            const string ipTemplate = "{0}.{1}.{2}.{3}";
            return string.Format(ipTemplate, bytes[start], bytes[start + 1], bytes[start + 2], bytes[start + 3]);
        }

        public string Gateway
        {
            get { return FourByteToIP(Data, 15); }
        }

        /// <summary>
        /// The first byte is the most significant, so bytes 00 00 01 02 give 258.
        /// </summary>
        private uint FourByteToInt(byte[] bytes, int start)
        {
            return (((uint)bytes[start]) << 24) +
                (((uint)bytes[start + 1]) << 16) +
                (((uint)bytes[start + 2]) << 8) +
                ((uint)bytes[start + 3]);
        }

        /// <summary>
        /// PhysicAddress, LogicAddress and RemoteAddress sit at offsets 19, 23 and 27, ending at
        /// byte 30.
        /// </summary>
        public uint PhysicAddress
        {
            get { return FourByteToInt(Data, 19); }
        }

        public uint LogicAddress
        {
            get { return FourByteToInt(Data, 23); }
        }

        public uint RemoteAddress
        {
            get { return FourByteToInt(Data, 27); }
        }

        public IEnumerable<int> CanDevices
        {
            get
            {
                // Only device type 5 carries a CAN list; any other type yields nothing.
                if (DeviceType == 5)
                {
                    // The list runs from byte 31 up to DataLength, so a 35-byte payload gives four
                    // entries; if DataLength is under 31 the array size is negative and
                    // enumeration throws.
                    var canLen = DataLength - 31;
                    var canArr = new byte[canLen];
                    System.Array.Copy(Data, 31, canArr, 0, canArr.Length);
                    for (int i = 0; i < canArr.Length; i++)
                    {
                        yield return canArr[i];
                    }
                    canArr = null;
                }
            }
        }

        public IEnumerable<KeyValuePair<int, int>> RealCanDevices
        {
            get
            {
                // Slots are numbered from 1, and slots holding 0 are skipped, so codes 0, 3, 0, 1
                // give the pairs (2, 3) and (4, 1).
                var arr = CanDevices.ToArray();
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i] > 0)
                    {
                        yield return new KeyValuePair<int, int>(i + 1, arr[i]);
                    }
                }
            }
        }

        public IEnumerable<string> CanDevicesName
        {
            get
            {
                // Unlike RealCanDevices, every slot is named, including empty ones, which get the
                // name for code 0.
                foreach (var i in CanDevices)
                {
                    yield return X7001ResPackage.ParseCanDeviceType((byte)i);
                }
            }
        }

        /// <summary>
        /// IP is not read from Data; it stays null unless a caller assigns it.
        /// </summary>
        public string IP { get; set; }
    }
}
