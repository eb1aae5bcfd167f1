/*
 * Builds the frame for the lane LED screen on the ticket gate and sends it over a serial port.
 * GetDataHex turns the public fields into one hex string. It holds six header codes (display type,
 * exit type, delay, shift rate, row count and colour), then the four rows of text separated by 7C.
 * GetAllData decodes that string into Data and packs this object. Both Send overloads instead wrap
 * the bytes in a SimpleReqPackage carrying this object's Command and addresses, and write the
 * packed result to a COM port. Each call reads the fields afresh, so they must be set beforehand.
 */
using System.IO.Ports;
using System.Text;

namespace TordeNia.CardSystem.Server.Packages.LED
{
    /// <summary>
    /// 快通车道LED屏
    /// （检票机上的LED屏使用的通讯协议）
    /// </summary>
    public class QuickPassReqPackage : ReqPackage
    {
        /// <summary>
        /// 显示类型
        /// 1：动态显示（左移）1,2,3,4
        /// 2：动态显示(闪烁)3,2,1
        /// 3：动态显示(。显示时间)1,2,3,4
        /// 4：动态显示(专)1,2,3,4
        /// 5：动静搭配(动,静,动)
        /// 6：动态显示(右移)1,2,3,4
        /// 7：静态显示1,2,3,4
        /// 8：动静搭配(静,动,静)
        /// 9：动静搭配(静,动,静)
        /// 10：静态显示(静态闪烁)3,2,1(有问题)
        /// 11：动静搭配(静,动,静)
        /// 12：动态显示（车位1,2动态右移，车位3,4静态显示)1,2,3,4
        /// 13：动静搭配(动1动2，动车三个数,车位数静态右移)1,2,3,00:00:00
        /// </summary>
        public ushort DisplayType = 1;

        /// <summary>
        /// 退出方式 ：共60种退出方式随意组合。
        /// 退出方式主要是用来，一切正常时，显示检票机上的信息，当检票机坏时，可以由管理员发送带有特定退出方式的信息，
        /// 退出完成后继续显示检票机上的信息。
        /// 取值 0--59
        /// 例如：屏上一直显示的是检票机上的信息，要设置退出方式为进入改正动画（退01）,需要发两个代码，就可以实现下面几个转换。
        /// 1,设置为进入方式选择退01（这个时候屏上显示的是检票机上的信息）
        /// 2,发送退出方式为退0的代码（这个时候如果内容不变可能看不出什么现象，当内容发生变化时屏上就会显示整屏退出动画）
        /// 之后，屏上显示的信息就是用户发送的信息了，当重新启动退01退出方式的准备指令后再发个待命退出指令，
        /// 屏上就可以恢复到检票机正常的信息显示了。
        /// </summary>
        public short ExitType = 61;

        /// <summary>
        /// 延时秒
        /// 取值：48--255
        /// </summary>
        public ushort DelaySecond = 1;

        /// <summary>
        /// 循环变速比
        /// 取值：48--57
        /// </summary>
        public ushort ShiftRate = 10;

        /// <summary>
        /// 显示的行数
        /// 取值：0x0--0x4("0x"表示16进制写法)
        /// 在这里0x1--0x4表示后面有几个数字需要显示，0x0表示什么都不显示。
        /// </summary>
        public ushort RowNo = 0x0;

        /// <summary>
        /// 数字颜色
        /// </summary>
        public ushort NumColor = 1;

        /// <summary>
        /// 一排上显示的内容
        /// </summary>
        public string InfoForOne = string.Empty;

        /// <summary>
        /// 二排上显示的内容
        /// </summary>
        public string InfoForTwo = string.Empty;

        /// <summary>
        /// 三排上显示的内容
        /// </summary>
        public string InfoForThree = string.Empty;

        /// <summary>
        /// 四排上显示的内容
        /// </summary>
        public string InfoForFour = string.Empty;

        public QuickPassReqPackage() {}

        /// <summary>
        /// Reads the fields at call time and returns hex text with the header codes in fixed order
        /// followed by the rows; nothing is cached, so changing a field and calling again gives a
        /// new payload.
        /// </summary>
        public string GetDataHex()
        {
            string data = string.Empty;
            data += GetDisplayTypeHex();

            // ExitType is a short cast to ushort, so a negative value wraps (-1 becomes 65535)
            // before encoding; only the last two characters of the hex text are kept, so just one
            // byte of it reaches the frame.
            var exitHex = BytesToHexString(UShortToTwoByte((ushort)ExitType));
            if (exitHex.Length > 2) exitHex = exitHex.Substring(exitHex.Length - 2);

            data += exitHex;
            // GetByteHex clamps before encoding, so the default DelaySecond of 1 is sent as 48 and
            // the default ShiftRate of 10 is also raised to 48.
            data += GetByteHex(DelaySecond, 48, 255);
            data += GetByteHex(ShiftRate, 48, 57);
            // RowNo is clamped into 1 to 4 the same way, so a value above 4 is sent as 4.
            data += GetByteHex(RowNo, 0x1, 0x4);
            data += GetColorHex();

            // Rows that are null, empty or whitespace-only add no bytes, but the 7C after rows one
            // and two is written regardless, so row positions stay fixed: with only row two set
            // the payload ends 7C, row two's bytes, 7C.
            if (!string.IsNullOrWhiteSpace(InfoForOne))
            {
                // Text bytes come from Encoding.Default, so the bytes for non-ASCII characters
                // such as Chinese depend on the host's default encoding.
                data += BytesToHexString(Encoding.Default.GetBytes(InfoForOne));                
            }
            data += "7C";
            if (!string.IsNullOrWhiteSpace(InfoForTwo))
            {
                data += BytesToHexString(Encoding.Default.GetBytes(InfoForTwo));
            }
            data += "7C";
            if (!string.IsNullOrWhiteSpace(InfoForThree))
            {
                data += BytesToHexString(Encoding.Default.GetBytes(InfoForThree));
            }  
     
            // Row four gets its own 7C only when present, so rows three empty and four set give 7C
            // 7C then row four. With rows "1", "2", "3" and no row four, the text part becomes 31
            // 7C 32 7C 33 7C 20. With both rows empty, nothing follows the second 7C.
            if (!string.IsNullOrWhiteSpace(InfoForFour))
            {
                data += "7C";
                data += BytesToHexString(Encoding.Default.GetBytes(InfoForFour));
            }
            else
            {
                //第三组数据位为 0x7C " " ,缺一个数
                if (!string.IsNullOrWhiteSpace(InfoForThree))
                {
                    data += "7C";
                    data += BytesToHexString(Encoding.Default.GetBytes(" "));
                }
            }
            return data;
        }

        /// <summary>
        /// Overwrites Data with the bytes of the current GetDataHex result before packing this
        /// object with BytePack, so whatever Data held earlier is lost.
        /// </summary>
        public byte[] GetAllData() {
            var bp = new BytePack();
            this.Data = HexStringToBytes(GetDataHex());
            var arr = bp.Pack(this);
            return arr;
        }

        /// <summary>
        /// Values 2 to 13 map onto the consecutive codes 30 to 3B; any value outside 1 to 13 falls
        /// back to 30, the same code as 2.
        /// </summary>
        protected string GetDisplayTypeHex()
        {
            switch (DisplayType)
            {
                case 1:
                    return "34";
                case 2:
                    return "30";
                case 3:
                    return "31";
                case 4:
                    return "32";
                case 5:
                    return "33";
                case 6:
                    return "34";
                case 7:
                    return "35";
                case 8:
                    return "36";
                case 9:
                    return "37";
                case 10:
                    return "38";
                case 11:
                    return "39";
                case 12:
                    return "3A";
                case 13:
                    return "3B";
                default:
                    return "30";
            }
        }

        /// <summary>
        /// Only NumColor 3 selects code 02; every other value, including the default 1, gives 01.
        /// </summary>
        private string GetColorHex()
        {
            switch (NumColor)
            {
                case 3:
                    return "02";
            }
            return "01";
        }

        /// <summary>
        /// Clamps i into min..max, then encodes it with UShortToTwoByte and BytesToHexString and
        /// keeps only the last two characters of the hex text, so one byte of the ushort is
        /// emitted.
        /// </summary>
        public string GetByteHex(ushort i, ushort min, ushort max) {
            var hex = "";
            if (i < min)
            {
                i = min;
            }
            else if (i > max)
            {
                i = max;
            }

            hex = BytesToHexString(UShortToTwoByte(i));
            hex = hex.Substring(hex.Length - 2);

            return hex;
        }

        /// <summary>
        /// Opens COM followed by the port number (3 gives COM3) at 8 data bits, no parity, one stop
        /// bit and the given baud. It then sends the current GetDataHex payload inside a
        /// SimpleReqPackage that carries this object's Command, SrcAddr and DestAddr.
        /// </summary>
        public void Send(int ComPort, int baud = 9600)
        {
            // Any exception, including a port that is missing or in use, is rethrown by the inner
            // catch and then dropped by this outer empty catch, so the method returns normally
            // whether or not anything was written.
            try
            {
                var comTxt = "COM" + ComPort.ToString();
                using (var scom = new SerialPort(comTxt))
                {
                    scom.StopBits = StopBits.One;
                    scom.DataBits = 8;
                    scom.Parity = Parity.None;
                    scom.BaudRate = baud;

                    try
                    {
                        scom.Open();

                        var sendData = this.HexStringToBytes(GetDataHex());
                        var req = new SimpleReqPackage(this.Command, sendData);
                        req.SrcAddr = this.SrcAddr;
                        req.DestAddr = this.DestAddr;
                        var sp = new ParkStringPack();
                        var str = sp.Pack(req);
                        var bp = new BytePack();
                        var sendArr = bp.Pack(req);

                        scom.Write(sendArr, 0, sendArr.Length);
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        // Close runs in finally so the port is released even when packing or
                        // writing throws; the using block disposes it again afterwards.
                        scom.Close();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Same as the other Send, but the payload is the given hex text instead of GetDataHex, so
        /// no display field is read; Command, SrcAddr and DestAddr still come from this object.
        /// </summary>
        public void Send(int ComPort,string SendDataHex, int baud = 9600)
        {
            try
            {
                var comTxt = "COM" + ComPort.ToString();
                using (var scom = new SerialPort(comTxt))
                {
                    scom.StopBits = StopBits.One;
                    scom.DataBits = 8;
                    scom.Parity = Parity.None;
                    scom.BaudRate = baud;

                    try
                    {
                        scom.Open();

                        var sendData = this.HexStringToBytes(SendDataHex);
                        var req = new SimpleReqPackage(this.Command, sendData);
                        req.SrcAddr = this.SrcAddr;
                        req.DestAddr = this.DestAddr;
                        var sp = new ParkStringPack();
                        var str = sp.Pack(req);
                        var bp = new BytePack();
                        var sendArr = bp.Pack(req);

                        scom.Write(sendArr, 0, sendArr.Length);
                    }
                    catch (System.Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        scom.Close();
                    }
                }
            }
            catch { }
        }

    }
}
