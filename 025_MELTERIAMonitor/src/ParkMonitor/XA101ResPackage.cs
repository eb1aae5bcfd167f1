/*
 * Builds the response for command 0xA101 with an 88-byte body. The properties read and write fixed
 * fields in that body: WorkStationNo at bytes 0–29, ControllerNo at 30–39, ControllerFullName at
 * 40–71, DeviceType at 72–73, DeviceID at 74–77 and DeviceStatus at 84–87. No property uses bytes
 * 78–83. Strings are cut at a NUL, and numbers use BitConverter in the machine's byte order.
 */
using System;
using System.Text;
using TordeNia.CardSystem.Server.Packages;
using TordeNia.CardSystem.Function;
namespace MELTERIA.Monitor.ParkMonitor
{
    /// <summary>
    /// 通道控制器登录响应包
    /// </summary>
    public class XA101ResPackage : TordeNia.CardSystem.Server.Packages.ResPackage
    {
        public XA101ResPackage()
            : base()
        {
            Command = 0xA101;
            // The new buffer is all zeros, so every field starts as zero bytes.
            Data = new Byte[88];
        }
        /// <summary>
        /// 工作站号(0-MaxWorkstation，为收费站号，1--其它上位机工作站)
        /// </summary>
        public string WorkStationNo
        {
            get
            {
                string result = Encoding.Default.GetString(this.Data, 0, 30);
                int index = result.IndexOf('\0');
                // Only a NUL after the first character ends the string. A field that starts with a
                // NUL is returned whole, NULs included.
                return result.Substring(0, (index > 0 ? index : result.Length));
            }
            set
            {
                Byte[] temp = Encoding.GetEncoding("gb2312").GetBytes(value);
                // All encoded bytes are copied with no padding or clearing. A value longer than 30
                // bytes runs into the ControllerNo bytes, and a shorter one leaves earlier
                // trailing bytes unless a NUL follows.
                Array.Copy(temp, 0, Data, 0, temp.Length);
            }
        }
        /// <summary>
        /// 控制器号
        /// </summary>
        public string ControllerNo
        {
            get
            {
                string result = Encoding.Default.GetString(this.Data, 30, 10);
                int index = result.IndexOf('\0');
                return result.Substring(0, (index > 0 ? index : result.Length));
            }
            set
            {               
                Byte[] temp = Encoding.Default.GetBytes(value);
                // The same copy rule applies to this 10-byte field: extra bytes run into
                // ControllerFullName.
                Array.Copy(temp, 0, Data, 30, temp.Length);
            }
        }
        /// <summary>
        /// 设备全称
        /// </summary>
        public string ControllerFullName
        {
            get
            {
                string result = Encoding.Default.GetString(this.Data, 40, 32);
                int index = result.IndexOf('\0');
                return result.Substring(0, (index > 0 ? index : result.Length));
            }
            set
            {
                Byte[] temp = Encoding.Default.GetBytes(value);
                // A name longer than 32 bytes runs into the DeviceType bytes.
                Array.Copy(temp, 0, Data, 40, temp.Length);
            }
        }
        /// <summary>
        /// 设备类型
        /// </summary>
        public ushort DeviceType
        {
            get
            {
                // BitConverter reads the two bytes in machine order, which is little-endian on x86
                // and x64.
                return BitConverter.ToUInt16(new byte[] { this.Data[72], this.Data[73] }, 0);
            }
            set
            {
                Byte[] temp = BitConverter.GetBytes(value);
                Array.Copy(temp, 0, Data, 72, temp.Length);
            }
        }
        /// <summary>
        /// 设备ID
        /// </summary>
        public int DeviceID
        {
            get
            {
                Byte[] temp = new Byte[4];
                Array.Copy(this.Data, 74, temp, 0, 4);
                // The four bytes at offset 74 are copied out and read as an Int32 in machine
                // order.
                return BitConverter.ToInt32(temp, 0);
            }
            set
            {
                Byte[] temp = BitConverter.GetBytes(value);
                Array.Copy(temp, 0, Data, 74, temp.Length);
            }
        }
        /// <summary>
        /// 设备状态
        /// </summary>
        public int DeviceStatus
        {
            get
            {
                Byte[] temp = new Byte[4];
                Array.Copy(this.Data, 84, temp, 0, 4);
                // DeviceStatus sits at offset 84, after the unused bytes 78–83, and fills the
                // buffer up to its last byte, 87.
                return BitConverter.ToInt32(temp, 0);
            }
            set
            {
                Byte[] temp = BitConverter.GetBytes(value);
                Array.Copy(temp, 0, Data, 84, temp.Length);
            }
        }
    }
}
