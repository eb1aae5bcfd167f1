/*
 * Holds the serial settings of one device and owns its SerialPort. The settings are plain
 * properties with defaults of 8 data bits, one stop bit, no parity and 1000 ms timeouts, and they
 * are copied onto the port only in Open. Close swallows errors, so it can be called on a closed
 * port or one that failed.
 */
using System.IO.Ports;

namespace TordeNia.CardSystem.Server.Com
{
    /// <summary>
    /// 统一的抽象类型
    /// </summary>
    public abstract class TordeniaSerialPort
    {

        /// <summary>
        /// 停止位
        /// </summary>
        public StopBits StopBits
        {
            get;
            set;
        }
        /// <summary>
        /// 数据位
        /// </summary>
        public int DataBits
        {
            get;
            set;
        }
        /// <summary>
        /// 校验位
        /// </summary>
        public Parity Parity
        {
            get;
            set;
        }
        /// <summary>
        /// 写入超时时间
        /// </summary>
        public int WriteTimeout { get; set; }

        /// <summary>
        /// 读取超时时间
        /// </summary>
        public int ReadTimeout { get; set; }

        /// <summary>
        /// Port name and baud are fixed at construction. Subclasses read and write this port's
        /// BaseStream directly.
        /// </summary>
        protected SerialPort SerailPort { get; private set; }

        public TordeniaSerialPort(string com)
            : this(com, 9600)
        {
        }

        public TordeniaSerialPort(string com, int baud)
        {
            SerailPort = new SerialPort(com, baud);
            DataBits = 8;
            StopBits = System.IO.Ports.StopBits.One;
            Parity = System.IO.Ports.Parity.None;
            #region 设置串口的超时参数
            ReadTimeout = 1000;
            WriteTimeout = 1000;
            #endregion

        }

        public virtual void Open()
        {
            // Settings changed after Open take effect only on the next Open. Calling Open on a
            // port that is already open just reapplies them.
            SerailPort.WriteTimeout = WriteTimeout;
            SerailPort.ReadTimeout = ReadTimeout;
            SerailPort.StopBits = StopBits;
            SerailPort.DataBits = DataBits;
            SerailPort.Parity = Parity;

            if (!SerailPort.IsOpen)
                SerailPort.Open();
        }

        public virtual void Close()
        {
            try
            {
                if (SerailPort != null && SerailPort.IsOpen)
                {
                    SerailPort.Close();
                }
            }
            catch { }
        }
    }
}
