/*
 * Drives a change device over one serial connection that is held in static fields and shared by
 * every caller. IcnGiveChange must succeed first: it reads the port number from the "CoinDispen"
 * touch setting and opens that port at 9600 baud with 8 data bits, no parity and one stop bit.
 * Each command method then builds a fixed byte frame that starts with the device address, sends
 * it, waits 100 ms and returns the raw result of Ret without parsing it. Calling any command
 * before a successful open throws NullReferenceException, because serial is still null.
 */
using System;
using TordeNia.Touch.Services;
using System.Threading;

namespace TordeNia.Touch.Serial
{
    /// <summary>
    /// 纸币兑换机命令封装类
    /// </summary>
    public class CoinGiveChange
    {
        #region MyRegion
        /// <summary>
        /// Static, so the connection is shared. IcnGiveChange uses a null value here as its only
        /// test for whether it still has to open the port.
        /// </summary>
        private static SerialPBase serial;
        /// <summary>
        /// Connection settings, assigned only inside IcnGiveChange.
        /// </summary>
        private static PortBase po;
        #endregion
        /// <summary>
        /// 打开串口
        /// </summary>
        /// <returns></returns>
        public static bool IcnGiveChange()
        {
            // Only a call that creates the connection can return true; a failed open is tried
            // again on the next call. Later calls return false even when the port is already open.
            bool IcnOpen = false;
            if (serial==null)
            {
                IDataService dataService = new ServiceFactory().CreateDataService();
                   po = new PortBase();
                // The setting holds only the port number. It is trimmed and prefixed, so " 5"
                // becomes "COM5".
                po.PortName = "COM" + dataService.GetTouchAppSetting("CoinDispen").Trim();
                po.BaudRate = 9600;
                po.Parity = System.IO.Ports.Parity.None;
                po.DataBits = 8;
                po.StopBits = System.IO.Ports.StopBits.One;
                serial = new SerialPBase();
                IcnOpen = serial.SerialPBaseCon(po);
                if (!IcnOpen)
                    serial = null;
            }

            return IcnOpen;
        }
        /// <summary>
        /// 初始化命令
        /// </summary>
        /// <param name="by">纸币器地址 1块 4硬币</param>
        /// <returns></returns>
        public static byte[] Mima(int by)
        {
            // Frame layout: address, 0, 1, command 160, then a last byte that is fixed per address
            // (91 for address 4, 92 for any other address).
            byte[] cmd = new byte[5];
            cmd[0] = (Byte)by;
            cmd[1] = 0;
            cmd[2] = 1;
            cmd[3] = 160;
            if (by == 4)
            {
                cmd[4] = 91;
            }
            else
            {
                cmd[4] = 92;
            }
            serial.SendData(cmd);
            // The fixed wait is the only pacing, so the reply holds whatever Ret returns after 100
            // ms.
            System.Threading.Thread.Sleep(100);
            byte[] reArr = serial.Ret();
            // A reply that is not exactly 18 bytes triggers one resend, and the second reply is
            // returned whatever its length.
            if (reArr.Length != 18)
            {
                serial.SendData(cmd);
                System.Threading.Thread.Sleep(100);
                reArr = serial.Ret();
            }
            return reArr;
        }
        /// <summary>
        /// 发币命令
        /// </summary>
        /// <param name="_Number">发币数量</param>
        /// <param name="_Type">地址</param>
        /// <returns></returns>
        public static byte[] FaBi(int _Number, int _Type)
        {
            // A 14-byte frame: the address (4 for _Type 4, otherwise 3), then 9, 1, command 167,
            // eight zero bytes, the count and a checksum.
            byte[] cmd = new byte[14];
            if (_Type == 4)
            {
                cmd[0] = 4;
            }
            else
            {
                cmd[0] = 3;
            }
            cmd[1] = 9;
            cmd[2] = 1;
            cmd[3] = 167;
            cmd[4] = 0;
            cmd[5] = 0;
            cmd[6] = 0;
            cmd[7] = 0;
            cmd[8] = 0;
            cmd[9] = 0;
            cmd[10] = 0;
            cmd[11] = 0;
            // The count is cast to one byte, so counts above 255 wrap (256 sends 0).
            cmd[12] = (byte)_Number;
            // The checksum makes the frame bytes sum to a multiple of 256. For example, _Type 4
            // and _Number 5 give 255-186+1=70, and 4+9+1+167+5+70=256. A negative result wraps
            // through the byte cast and keeps that property: count 100 gives -25, which is sent as
            // 231.
            int test = (255 - (_Type + 9 + 1 + 167 + _Number)) + 1;
            cmd[13] = (byte)test;
            serial.SendData(cmd);
            System.Threading.Thread.Sleep(100);//休眠100毫秒
            byte[] reArr = serial.Ret();
            return reArr;
        }
        /// <summary>
        /// 转台命令
        /// </summary>
        /// <param name="_type">地址</param>
        /// <returns></returns>
        public static byte[] ZhuanTai(int _type)
        {
            byte[] cmd = new byte[5];
            // Same five-byte shape as Mima, with command 166. Here the last byte is chosen by
            // testing for address 3 instead of 4.
            cmd[0] = (Byte)_type;
            cmd[1] = 0;
            cmd[2] = 1;
            cmd[3] = 166;
            if (_type == 3)
            {
                cmd[4] = 86;
            }
            else
            {
                cmd[4] = 85;
            }
            serial.SendData(cmd);
            System.Threading.Thread.Sleep(100);//休眠100毫秒
            byte[] reArr = serial.Ret();
            return reArr;
        }
        /// <summary>
        /// Sends command 254 to the address and returns the raw reply. 0xFE equals 254, so the
        /// branches differ only in the last byte (0xFD for address 4, 254 otherwise).
        /// </summary>
        public static byte[] Poll(int _type)
        {
            byte[] cmd = new byte[5];
            cmd[0] = (Byte)_type;
            cmd[1] = 0;
            cmd[2] = 1;
            if (_type == 4)
            {
                cmd[3] = 0xFE;
                cmd[4] = 0xFD;
            }
            else
            {
                cmd[3] = 254;
                cmd[4] = 254;
            }
            serial.SendData(cmd);
            System.Threading.Thread.Sleep(100);//休眠100毫秒
            byte[] reArr = serial.Ret();
            return reArr;
        }
        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="_type"></param>
        /// <returns></returns>
        public static byte[] Reset(int _type)
        {
            byte[] cmd = new byte[5];
            cmd[0] = (Byte)_type;
            cmd[1] = 0;
            cmd[2] = 1;
            // Command byte 1; the last byte is 250 for address 4 and 251 otherwise.
            cmd[3] = 1;
            if (_type == 4)
            {
                cmd[4] = 250;
            }
            else
            {
                cmd[4] = 251;
            }
            serial.SendData(cmd);
            System.Threading.Thread.Sleep(100);//休眠100毫秒
            byte[] reArr = serial.Ret();
            return reArr;
        }
        /// <summary>
        /// 关闭放币
        /// </summary>
        /// <returns></returns>
        public static byte[] CloseCoins(int Type)
        {
            // Command 172, with the last byte fixed per address like the other five-byte frames.
            byte[] cmds = new byte[5];
            cmds[0] = (byte)Type;
            cmds[1] = 0;
            cmds[2] = 1;
            cmds[3] = 172;
            if (Type == 4)
            {
                cmds[4] = 79;
            }
            else
            {
                cmds[4] = 80;
            }
            serial.SendData(cmds);
            System.Threading.Thread.Sleep(100);
            byte[] reArr = serial.Ret();
            return reArr;
        }
        /// <summary>
        /// 使能
        /// </summary>
        /// <param name="Address">地址</param>
        /// <returns></returns>
        public static byte[] Enable(int Address)
        {
            // Six bytes: the second byte is 1 where the other frames use 0, and the values 164 and
            // 165 come before the address-dependent last byte.
            byte[] cmds = new byte[6];
            cmds[0] = (byte)Address;
            cmds[1] = 1;
            cmds[2] = 1;
            cmds[3] = 164;
            cmds[4] = 165;
            if (Address == 4)
            {
                cmds[5] = 177;
            }
            else
            {
                cmds[5] = 178;
            }
            serial.SendData(cmds);
            System.Threading.Thread.Sleep(100);
            byte[] reArr = serial.Ret();
            return reArr;
        }
        /// <summary>
        /// 串口关闭
        /// </summary>
        public void CloseSerial()
        {
            // An instance method acting on the static connection, so any instance closes the
            // shared port. serial keeps its value, so IcnGiveChange will not reopen the port
            // afterwards.
            serial.ClearSelf();
        }


    }
}
