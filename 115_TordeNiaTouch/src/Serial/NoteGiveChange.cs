/*
 * Sends fixed byte frames to a device on one shared serial connection and reads back whatever
 * reply has arrived after a short wait. IcnNoteGive must succeed first, because it builds the
 * static serial link that every command method uses; until then each command throws inside its try
 * block, logs the error and returns null. The methods from PoLL to NoteReset send once and return
 * the raw reply. Most methods after the region marker check the reply length and resend themselves
 * recursively while the shared CoinsQuency counter stays under a limit. Replies are hex-encoded
 * with byteToHexStr and written to the factory log.
 */
using TordeNia.Common.Log;
using TordeNia.Touch.Services;
using System;
using System.IO.Ports;
using System.Threading;

namespace TordeNia.Touch.Serial
{
    /// <summary>
    /// 找零使用命令
    /// </summary>
    public class NoteGiveChange
    {
        /// <summary>
        /// Null until IcnNoteGive connects, and set back to null when that connection fails.
        /// </summary>
        private static SerialPBase serial;
        /// <summary>
        /// Holds the settings of the latest connection attempt; it is kept even when the attempt
        /// fails.
        /// </summary>
        private static PortBase po;

        /// <summary>
        /// Created when the class is first used, so the log exists before any command runs.
        /// </summary>
        private static readonly ILog log = new ServiceFactory().CreateLog();

        /// <summary>
        /// 硬币接收器返回写入连接
        /// </summary>
        /// <returns></returns>
        public static bool IcnNoteGive()
        {
            // True when the port already exists, so a second call reports the usable port.
            bool _Res = serial != null;
            if (serial == null)
            {
                // Only reached while no connection is held, so the setting is read once per
                // connection attempt rather than on every call.
                IDataService dataService = new ServiceFactory().CreateDataService();

                po = new PortBase();
                // The setting holds only the port number; for example " 3 " becomes "COM3" after
                // trimming.
                po.PortName = "COM" + dataService.GetTouchAppSetting("CoinDispen").Trim();
                po.BaudRate = 9600;
                po.Parity = Parity.None;
                po.DataBits = 8;
                po.StopBits = StopBits.One;
                serial = new SerialPBase();
                _Res = serial.SerialPBaseCon(po);
                // Dropping the failed instance lets a later call try a fresh connection instead of
                // reporting a dead one as usable.
                if (!_Res)
                {
                    serial = null;
                }
            }
            return _Res;
        }

        /// <summary>
        /// Does nothing while no port is open, as after a failed IcnNoteGive.
        /// </summary>
        public static void CloseSerial()
        {
            // ClearSelf leaves the field set, so a later IcnNoteGive returns true at once without
            // reconnecting.
            if (serial != null)
                serial.ClearSelf();
        }

        /// <summary>
        /// byte转字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string byteToHexStr(byte[] bytes)
        {
            try
            {
                // Appends two uppercase hex digits per byte with no separator; for example {0x02,
                // 0xA7} gives "02A7", and null or empty input gives "".
                string returnStr = "";
                if (bytes != null)
                {
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        returnStr += bytes[i].ToString("X2");
                    }
                }
                return returnStr;
            }
            catch (Exception ex)
            {
                Log("字节数组转16进制字符串异常" + ex.Message);
                return "";
            }
        }
        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="arg"></param>
        private static void Log(string arg)
        {
            // The timestamp comes first and the message follows it directly, with no separator,
            // and the line ends with CRLF.
            string logs = string.Format("{1}{0}\r\n", arg, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff.fff"));
            log.Write(logs);
        }

        /// <summary>
        /// 1.轮询报文
        /// </summary>
        /// <returns></returns>
        public static byte[] PoLL()
        {
            try
            {
                // Sent once with no retry; whatever Ret yields after the 50 ms wait is returned
                // unchanged, including null, which is logged as an empty string.
                byte[] data = new byte[5];
                data[0] = 0x02;
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0xfe;
                data[4] = 0xff;
                serial.SendData(data);
                Thread.Sleep(50);
                byte[] _Ret = serial.Ret();
                string ret = byteToHexStr(_Ret);
                Log("硬币识别轮询" + ret);
                return _Ret;
            }
            catch (Exception ex)
            {
                Log("硬币识别器异常" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 2.自检报文
        /// </summary>
        /// <returns></returns>
        public static byte[] SelfCheck()
        {
            try
            {
                // Same five-byte layout and reply handling as PoLL; only the last two bytes
                // differ.
                byte[] data = new byte[5];
                data[0] = 0x02;
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0xe8;
                data[4] = 0x15;
                serial.SendData(data);
                Thread.Sleep(50);
                byte[] _Ret = serial.Ret();
                string ret = byteToHexStr(_Ret);
                Log("硬币识别自检" + ret);
                return _Ret;
            }
            catch (Exception ex)
            {
                Log("硬币识别自检异常" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 3.电磁阀，卡币时测试上币电机方法
        /// </summary>
        /// <returns></returns>
        public static byte[] Solenoid()
        {
            try
            {
                // In every frame in this class, the second byte equals the frame length minus 5: 0
                // for five bytes, 1 here and in ChangeEnable, 2 for Inhibit, and 9 for the 14-byte
                // ChangeFaBi frame.
                byte[] data = new byte[6];
                data[0] = 0x02;
                data[1] = 0x01;
                data[2] = 0x01;
                data[3] = 0xF0;
                data[4] = 0x01;
                data[5] = 0x0B;
                serial.SendData(data);
                Thread.Sleep(50);
                byte[] _Ret = serial.Ret();
                string ret = byteToHexStr(_Ret);
                Log("硬币识别磁铁" + ret);
                return _Ret;
            }
            catch (Exception ex)
            {
                Log("硬币识别磁铁异常" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// 6.设置币种接受／封阻方法
        /// </summary>
        /// <returns></returns>
        public static byte[] Inhibit(int HMiao)
        {
            try
            {
                // HMiao is the wait in milliseconds before reading the reply and is passed
                // straight to Thread.Sleep. A value of -1 blocks indefinitely, and any other
                // negative value throws, which the catch turns into a null return.
                byte[] data = new byte[7];
                data[0] = 0x02;//发送字符
                data[1] = 0x02;
                data[2] = 0x01;
                data[3] = 0xE7;
                data[4] = 0xFF;
                data[5] = 0x0F;
                data[6] = 0x06;
                serial.SendData(data);
                Thread.Sleep(HMiao);
                byte[] _Ret = serial.Ret();
                string ret = byteToHexStr(_Ret);
                Log("识别打开通道" + ret);
                return _Ret;
            }
            catch (Exception ex)
            {
                Log("识别通道异常" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 7.设置币种接受／封阻方法
        /// </summary>
        /// <returns></returns>
        public static byte[] CloseInhibit(int HMiao)
        {
            try
            {
                // Same header as Inhibit; only the two bytes before the trailer and the trailer
                // itself differ. The caller sets the wait in the same way.
                byte[] data = new byte[7];
                data[0] = 0x02;//发送字符
                data[1] = 0x02;
                data[2] = 0x01;
                data[3] = 0xE7;
                data[4] = 0x00;
                data[5] = 0x00;
                data[6] = 0x14;
                serial.SendData(data);
                Thread.Sleep(HMiao);
                byte[] _Ret = serial.Ret();
                string ret = byteToHexStr(_Ret);
                Log("识别关闭通道" + ret);
                return _Ret;
            }
            catch (Exception ex)
            {
                Log("识别通道" + ex.Message.ToString());
                return null;
            }
        }

        /// <summary>
        /// 8.读取接收硬币信息
        /// </summary>
        /// <returns></returns>
        public static byte[] CreditPolling()
        {
            try
            {
                byte[] data = new byte[5];
                data[0] = 0x02;//发送字符
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0xE5;
                data[4] = 0x18;
                serial.SendData(data);
                // Same 50 ms wait as the other commands, so the reply has time to arrive.
                Thread.Sleep(50);
                byte[] _Ret = serial.Ret();
                string ret = byteToHexStr(_Ret);
                Log("识别接收硬币" + ret);
                return _Ret;
            }
            catch (Exception ex)
            {
                Log("接收硬币" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 9.循环器复位
        /// </summary>
        /// <returns></returns>
        public static byte[] NoteReset(int Hmiao)
        {
            try
            {
                // Sent once with no retry; Hmiao sets the wait before reading, as in Inhibit.
                byte[] data = new byte[5];
                data[0] = 0x02;
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0x01;
                data[4] = 0xfc;
                serial.SendData(data);
                Thread.Sleep(Hmiao);
                byte[] _Ret = serial.Ret();
                string ret = byteToHexStr(_Ret);
                Log("识别复位" + ret);
                return _Ret;
            }
            catch (Exception ex)
            {
                Log("识别复位" + ex.Message);
                return null;
            }
        }

        #region 兑币机编码
        /// <summary>
        /// 1.询问密码
        /// </summary>
        /// <param name="by"></param>
        public static byte[] ChangeMima(int by)
        {
            try
            {
                // Only 0x04 gets the 0x5B trailer; any other value gets 0x5C. The five bytes
                // therefore sum to zero mod 256, as in HOPPER, only when by is 4 or 3. The fixed
                // trailers in ChangeZhuanTai, ChangePoll, ChangeReset, ChangeCloseCoins and
                // ChangeEnable balance the same way for 4 and 3.
                byte[] data = new byte[5];
                data[0] = (byte)by;
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0xA0;
                if (by == 0x04)
                {
                    data[4] = 0x5b;
                }
                else
                {
                    data[4] = 0x5C;
                }

                serial.SendData(data);
                Thread.Sleep(50);
                byte[] _Ret = serial.Ret();
                string ret = byteToHexStr(_Ret);
                Log("找零询问密码" + ret);
                // Worked count from CoinsQuency = 0: three null replies raise the counter to 1, 2
                // and then 3, so the command is sent three times in total, and the third null is
                // not retried.
                if (_Ret == null)
                {
                    // These methods only ever increment the shared counter. Once it reaches the
                    // limit, later failures in any of them are not retried until something sets it
                    // back to 0.
                    CoinsQuency++;
                    if (CoinsQuency < 3)
                    {
                        // The retry result is returned; once the limit is reached a null reply
                        // reaches .Length, throws, and the catch returns null.
                        return ChangeMima(by);
                    }
                }

                // A reply of any length other than 18 is retried the same way and uses the same
                // counter, so a short reply followed by nulls still stops at the limit.
                if (_Ret.Length != 18)
                {
                    CoinsQuency++;
                    if (CoinsQuency < 3)
                    {
                        return ChangeMima(by);
                    }
                }
                // Past the limit, a non-null reply of the wrong length is returned as is, so
                // callers must check its length themselves.
                return _Ret;
            }
            catch (Exception ex)
            {
                Log("找零询问密码异常" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 2.ALL首次发币询问合法性，具体币种出币张数
        /// </summary>
        /// <param name="_Number"></param>
        /// <param name="_Type"></param>
        public static byte[] ChangeFaBi(int _Number, int _Type)
        {
            byte[] Ret = null;
            try
            {
                // Only the count byte and the checksum vary between calls. A new array is already
                // zero-filled, so the zero assignments before the count do not change the frame.
                byte[] data = new byte[14];
                if (_Type == 0x04)
                {
                    data[0] = 0x04;
                }
                else
                {
                    data[0] = 0x03;
                }
                data[1] = 0x09;
                data[2] = 0x01;
                data[3] = 0xA7;
                data[4] = 0x00;
                data[5] = 0x00;
                data[6] = 0x00;
                data[7] = 0x00;
                data[8] = 0x00;
                data[9] = 0x00;
                data[10] = 0x00;
                data[11] = 0x00;
                // The cast keeps only the low eight bits, so counts above 255 wrap; for example,
                // 300 is sent as 44.
                data[12] = (byte)_Number;

                // Two's-complement checksum, so all 14 bytes sum to 0 mod 256 when _Type is 3 or
                // 4. For example, _Type 3 and _Number 5 give 3+9+1+167+5 = 185, so SUM = 255-185+1
                // = 71 (0x47). A negative SUM still works because the cast wraps in the default
                // unchecked context; for example, _Number 250 gives -174, which is sent as 82.
                int SUM = 0XFF - (_Type + 0X09 + 0X01 + 0XA7 + _Number) + 1;
                data[13] = (byte)SUM;
                serial.SendData(data);
                // The outgoing frame is logged only after SendData returns, so a send that throws
                // leaves no command line in the log.
                string ddd = byteToHexStr(data);
                Log("找零发币命令" + ddd);
                Thread.Sleep(50);
                Ret = serial.Ret();
                string ret = byteToHexStr(Ret);
                Log("找零发币接收" + ret);

                // Here a reply other than 20 bytes polls the hopper, then resends if nothing came
                // back, up to a count of 4 rather than 3; a null reply throws into the catch instead.
                if (Ret.Length != 20)
                {
                    // Because the counter is shared, failures already counted by ChangeMima or the
                    // status commands leave fewer attempts here.
                    CoinsQuency++;
                    if (CoinsQuency < 4)
                    {
                        // HOPPER's reply is only logged; it does not change what this method
                        // returns.
                        HOPPER(_Type);
                        // Resent only when nothing came back, since a partial reply means the
                        // hopper took the command; the resend's result replaces this one.
                        if (Ret.Length == 0)
                        {
                            Ret = ChangeFaBi(_Number, _Type);
                        }
                        return Ret;
                    }


                }
                // Once the counter has reached 4, a non-null reply of the wrong length is passed
                // back unchanged.
                return Ret;
            }

            catch (Exception ex)
            {
                Log("发币命令异常" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 3.循环器状态传送
        /// </summary>
        /// <param name="_type"></param>
        public static byte[] ChangeZhuanTai(int _type)
        {
            byte[] Ret = null;
            try
            {
                // 0x03 gets the 0x56 trailer and any other value gets 0x55.
                byte[] data = new byte[5];
                data[0] = (byte)_type;
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0xA6;
                if (_type == 0x03)
                {
                    data[4] = 0x56;
                }
                else
                {
                    data[4] = 0x55;
                }
                serial.SendData(data);
                Thread.Sleep(50);
                Ret = serial.Ret();
                string ret = byteToHexStr(Ret);
                Log("找零状态" + ret);
                if (Ret == null)
                {
                    CoinsQuency++;
                    if (CoinsQuency < 3)
                    {
                        Ret = ChangeZhuanTai(_type);
                        return Ret;
                    }
                }

                // A status reply is expected to be 14 bytes; the result of the recursive retry
                // replaces Ret.
                if (Ret.Length != 14)
                {
                    CoinsQuency++;
                    if (CoinsQuency < 3)
                    {
                        Ret = ChangeZhuanTai(_type);
                        return Ret;
                    }
                }
                return Ret;
            }
            catch (Exception ex)
            {
                // Returns whatever Ret held when the exception occurred. This is null after a
                // failed send or read, and also after a null reply past the retry limit.
                Log("找零状态异常" + ex.Message + Ret);
                return Ret;
            }
        }


        /// <summary>
        /// 5.轮循方式状态传送
        /// </summary>
        /// <param name="_type"></param>
        public static byte[] ChangePoll(int _type)
        {
            byte[] Ret = null;
            try
            {
                // Both branches send 0xFE as the fourth byte; only the trailer depends on the
                // first byte, 0xFD for 0x04 and 0xFE otherwise.
                byte[] data = new byte[5];
                data[0] = (byte)_type;
                data[1] = 0x00;
                data[2] = 0x01;
                if (_type == 0x04)
                {
                    data[3] = 0xFE;
                    data[4] = 0xFD;
                }
                else
                {
                    data[3] = 0xFE;
                    data[4] = 0xFE;

                }
                serial.SendData(data);
                Thread.Sleep(50);
                Ret = serial.Ret();
                string ret = byteToHexStr(Ret);
                Log("找零轮询" + ret);
                if (Ret == null)
                {
                    CoinsQuency++;
                    if (CoinsQuency < 3)
                    {
                        Ret = ChangePoll(_type);
                        return Ret;
                    }
                }

                // A poll reply should be 10 bytes; the retried result is returned.
                if (Ret.Length != 10)
                {
                    CoinsQuency++;
                    if (CoinsQuency < 3)
                    {
                        Ret = ChangePoll(_type);
                        return Ret;
                    }
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Log("找零轮询异常" + ex.Message + Ret);
                // As in ChangeZhuanTai, the catch hands back the current Ret instead of a fresh
                // null.
                return Ret;
            }
        }

        /// <summary>
        /// 6.系统强制复位
        /// </summary>
        /// <param name="_type"></param>
        public static byte[] ChangeReset(int _type)
        {
            byte[] Ret = null;
            try
            {
                // The trailer is 0xFA for a first byte of 0x04 and 0xFB for anything else.
                byte[] data = new byte[5];
                data[0] = (byte)_type;
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0x01;
                if (_type == 0x04)
                {
                    data[4] = 0xFA;
                }
                else
                {
                    data[4] = 0xFB;
                }
                serial.SendData(data);
                Thread.Sleep(50);
                Ret = serial.Ret();
                string ret = byteToHexStr(Ret);
                Log("找零复位" + ret);
                if (Ret == null)
                {
                    CoinsQuency++;
                    if (CoinsQuency < 3)
                    {
                        Ret = ChangeReset(_type);
                        return Ret;
                    }
                }

                // A reset reply is expected to be 10 bytes, the same length as a ChangePoll reply.
                if (Ret.Length != 10)
                {
                    CoinsQuency++;
                    if (CoinsQuency < 3)
                    {
                        Ret = ChangeReset(_type);
                        return Ret;
                    }
                }
                return Ret;
            }
            catch (Exception ex)
            {
                Log("找零复位异常" + ex.Message + Ret);
                return Ret;
            }
        }
        /// <summary>
        /// 10.停止找币
        /// </summary>
        /// <param name="Type"></param>
        public static byte[] ChangeCloseCoins(int Type)
        {
            try
            {
                // The trailer is 0x4F for 0x04 and 0x50 for anything else; the retry rules match
                // ChangeMima, including the null return from the catch.
                byte[] data = new byte[5];
                data[0] = (byte)Type;
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0xAC;
                if (Type == 0x04)
                {
                    data[4] = 0x4F;
                }
                else
                {
                    data[4] = 0x50;
                }

                serial.SendData(data);
                Thread.Sleep(50);
                byte[] Ret = serial.Ret();
                string ret = byteToHexStr(Ret);
                Log("停止找币" + ret);
                if (Ret == null)
                {
                    CoinsQuency++;
                    if (CoinsQuency < 3)
                    {
                        return ChangeCloseCoins(Type);
                    }
                }

                // A valid stop reply is 11 bytes; the retry results are returned.
                if (Ret.Length != 11)
                {
                    CoinsQuency++;
                    if (CoinsQuency < 3)
                    {
                        return ChangeCloseCoins(Type);
                    }
                }
                return Ret;


            }
            catch (Exception ex)
            {
                Log("停止找币异常" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// 11.更改鉴别器状态
        /// </summary>
        /// <param name="Address"></param>
        public static byte[] ChangeEnable(int Address)
        {
            byte[] Ret = null;
            try
            {
                // Six bytes with one extra byte, 0xA5, before the trailer; the trailer depends
                // only on whether the first byte is 0x04.
                byte[] data = new byte[6];
                data[0] = (byte)Address;
                data[1] = 0x01;
                data[2] = 0x01;
                data[3] = 0xA4;
                data[4] = 0xA5;
                if (Address == 0x04)
                {
                    data[5] = 0xB1;
                }
                else
                {
                    data[5] = 0xB2;
                }
                serial.SendData(data);
                Thread.Sleep(50);
                Ret = serial.Ret();
                string ret = byteToHexStr(Ret);
                Log("找零更改状态" + ret);
                if (Ret == null)
                {
                    CoinsQuency++;
                    if (CoinsQuency < 3)
                    {
                        Ret = ChangeEnable(Address);
                        return Ret;
                    }
                }

                // An 11-byte reply is expected; the retry results are returned.
                if (Ret.Length != 11)
                {
                    CoinsQuency++;
                    if (CoinsQuency < 3)
                    {
                        Ret = ChangeEnable(Address);
                        return Ret;
                    }
                }
                return Ret;

            }
            catch (Exception ex)
            {
                Log("找零更改状态异常" + ex.Message + Ret);
                return Ret;
            }
        }


        /// <summary>
        /// 中途检测发币状态
        /// </summary>
        /// <param name="Address"></param>
        public static byte[] HOPPER(int Address)
        {
            try
            {
                // The checksum byte follows the address, so the frame sums to zero for each
                // address value.
                byte[] data = new byte[5];
                // For example, Address 3 gives 0x59, and 3+1+0xA3+0x59 = 256; Address 4 gives
                // 0x58. An Address above 0x5C makes the subtraction negative, and the cast wraps
                // it.
                data[0] = (byte)Address;
                data[1] = 0x00;
                data[2] = 0x01;
                data[3] = 0xA3;
                data[4] = (byte)(0x5C - Address);
                serial.SendData(data);
                // Waits only 20 ms, shorter than the 50 ms used by the other commands, and does
                // not retry on its own.
                Thread.Sleep(20);
                byte[] Ret = serial.Ret();
                string ret = byteToHexStr(Ret);
                Log("TEST HOPPER" + ret);
                return Ret;
            }
            catch (Exception ex)
            {
                Log("TEST HOPPER异常" + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// 找零命令重试计数
        /// </summary>
        public static int CoinsQuency = 0;
        #endregion
    }
}
