/*
 * Opens the barcode scanner's serial link and exposes it through static members, so one
 * SerialPBase instance is shared across the whole process. IcnScanSerial must run first, because
 * chu, CloseSerial and IsOpen all dereference serial and throw NullReferenceException before it is
 * set.
 */
using System;
using TordeNia.Touch.Services;

namespace TordeNia.Touch.Serial
{
    public class ScanSerial
    {
        private static readonly TordeNia.Common.Log.ILog log = new ServiceFactory().CreateLog();
        public static SerialPBase serial;
        private static PortBase po;
        /// <summary>
        /// 连接
        /// </summary>
        /// <returns></returns>
        public static bool IcnScanSerial()
        {



            bool isSucess = false;
            try
            {
                IDataService service = new ServiceFactory().CreateDataService();
                serial = new SerialPBase();
                po = new PortBase();
                // A setting of " 3 " yields COM3. The line is fixed at 9600 baud, 8 data bits, no
                // parity and one stop bit.
                po.PortName = "COM" + service.GetTouchAppSetting("scan").Trim();
                po.BaudRate = 9600;
                po.Parity = System.IO.Ports.Parity.None;
                po.DataBits = 8;
                po.StopBits = System.IO.Ports.StopBits.One;
                isSucess = serial.SerialPBaseCon(po);
                return isSucess;
            }
            catch (Exception ex)
            {
                // Failures are logged with the stack trace and reported as false; by then serial
                // may already hold the new, unconnected instance.
                Log("条码扫描器连接异常" + ex.StackTrace);
                return isSucess;
            }

        }
        /// <summary>
        /// 給外部提供的數據
        /// </summary>
        /// <returns></returns>
        public static byte[] chu() {
            byte[] ii;
            ii = serial.Ret();
            return ii;
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public static void CloseSerial()
        {
            serial.ClearSelf();
        }

        public static bool IsOpen()
        {
            return serial.IsOpen();
        }

        private static void Log(string arg)
        {
            // The timestamp comes first, to the millisecond, followed by the message and then
            // CRLF.
            string str = string.Format("{1}{0}\r\n", arg, System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            log.Write(str);
        }


    }

}
