/*
 * Wraps one serial port. SerialPBaseCon copies the settings from a PortBase, creates the logger
 * and opens the port, so it must run before the other calls. SendData writes a byte array, Ret
 * collects whatever has arrived, and ClearSelf closes the port. Failures are logged and reported
 * through return values instead of being thrown.
 */
using System;
using System.IO.Ports;


namespace TordeNia.Touch.Serial
{
    public class SerialPBase
    {
        #region 变量集

        /// <summary>
        /// 端口实体
        /// </summary>
        public SerialPort ComDevice = new SerialPort();

        /// <summary>
        /// Assigned only inside SerialPBaseCon, so Log can write only after that method has run at
        /// least once.
        /// </summary>
        private TordeNia.Common.Log.ILog log;

        #endregion

        #region 功能集

        /// <summary>
        /// 打开串口
        /// </summary>
        /// <param name="PoBase"></param>
        /// <returns></returns>
        public bool SerialPBaseCon(PortBase PoBase)
        {
            ComDevice.PortName = PoBase.PortName;
            ComDevice.BaudRate = PoBase.BaudRate;
            ComDevice.Parity = PoBase.Parity;
            ComDevice.DataBits = PoBase.DataBits;
            ComDevice.StopBits = PoBase.StopBits;
            // With both timeouts at 3000 ms, a blocked Write or Read gives up after three seconds
            // by throwing, and the surrounding catch blocks handle it.
            ComDevice.WriteTimeout = 3000;
            ComDevice.ReadTimeout = 3000;
            // The logger is created before Open so that the failure branch below already has a log
            // to write to.
            log = new TordeNia.Touch.Services.ServiceFactory().CreateLog();
            try
            {
                ComDevice.Open();
                return true;
            }
            catch (Exception ex)
            {
                // An open failure is logged with the port name and stack trace, and the method
                // returns false instead of throwing.
                Log(ComDevice.PortName + "串口打开失败！" + ex.StackTrace.ToString());
                return false;
            }
        }

        /// <summary>
        /// 串口关闭
        /// </summary>
        public void ClearSelf()
        {
            try
            {

                // Closes only an open port and swallows any exception, so the method can be called
                // repeatedly or on a port that never opened.
                if (ComDevice.IsOpen) { ComDevice.Close(); }

            }
            catch { }

        }

        /// <summary>
        /// 是否打开
        /// </summary>
        /// <returns>true-打开，false-关闭</returns>
        public bool IsOpen()
        {
            try
            {
                // Any exception while reading IsOpen is reported as closed.
                if (ComDevice.IsOpen) { return true; }
            }
            catch
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns>true-成功，false-失败</returns>
        public bool SendData(byte[] data)
        {

            // Writing happens only on an open port; a closed port logs its name and the method
            // returns false.
            if (ComDevice.IsOpen)
            {
                try
                {
                    // The whole array is sent in one call; a write timeout or other exception is
                    // logged and the method falls through to return false.
                    ComDevice.Write(data, 0, data.Length);
                    return true;
                }
                catch (Exception ex)
                {
                    Log("发送数据失败！" + ex.StackTrace.ToString());
                }
            }
            else
            {
                Log(ComDevice.PortName + "串口未打开！");
            }
            return false;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <returns></returns>
        public byte[] Ret()
        {
            byte[] result = null;
            try
            {
                // The 50 ms pause gives the device time to answer before the buffer is sized, so
                // the result holds only bytes that arrived by then, possibly none.
                System.Threading.Thread.Sleep(50);
                // The array is sized from BytesToRead once, so an empty input buffer gives a
                // zero-length array rather than null.
                result = new Byte[ComDevice.BytesToRead];
                ComDevice.Read(result, 0, result.Length);
                // Anything that arrived after the size was taken is dropped, so the next call to
                // Ret starts from an empty buffer.
                ComDevice.DiscardInBuffer();
            }
            catch (Exception ex)
            {
                Log("接收数据异常" + ex.StackTrace + this.ComDevice.PortName);
            }
            // The result is null only when an exception occurred; otherwise it is the array read
            // above.
            return result;
        }

        /// <summary>
        /// 字符转16进制
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        private byte[] StrToHexByte(string hexString)
        {
            // Spaces are removed first, so "0A 1B" becomes "0A1B" and converts to {0x0A, 0x1B}.
            hexString = hexString.Replace(" ", "");
            if (hexString.Length % 2 != 0)
                hexString += " ";
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2).Replace(" ", ""), 16);
            return returnBytes;
        }

        /// <summary>
        /// 16进制转string
        /// </summary>
        /// <param name="vals"></param>
        /// <returns></returns>
        private string HexByteToStr(byte[] vals)
        {
            string hexStr = "";
            if (vals != null)
            {
                for (int i = 0; i < vals.Length; i++)
                {
                    // Each byte becomes two uppercase hex digits with no separator, so {0x0A,
                    // 0xFF} gives "0AFF"; a null array gives an empty string.
                    hexStr += vals[i].ToString("X2");
                }
            }
            return hexStr;

        }

        #endregion

        /// <summary>
        ///  记录日志
        /// </summary>
        /// <param name="arg"></param>
        private void Log(string arg)
        {
            {
                // The millisecond timestamp comes first, followed directly by the message with no
                // separator, and the entry ends with CRLF.
                var logInfo = string.Format("{1}{0}\r\n", arg, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                log.Write(logInfo);
            }
        }


    }
}
