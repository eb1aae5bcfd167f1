/*
 * Opens and queries two serial devices whose COM numbers come from the touch app settings keyed
 * UPS and Access, each class keeping its connection in static fields. IcnPrintUPS or
 * IcnAccessPrint has to run first. It builds 8-N-1 port settings at a fixed baud rate and keeps
 * the SerialPBase only if SerialPBaseCon reports success. The Find methods then write a fixed
 * command, wait 200 ms and return what Ret gives.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace TordeNia.Touch.Serial
{
    public class PrintUPS
    {
        /// <summary>
        /// Null means no open connection, which is what lets IcnPrintUPS try again.
        /// </summary>
        static SerialPBase serial;
        static PortBase po;
        //创建COM对象
        public static bool IcnPrintUPS()
        {
            bool serialcon = false;
            // The port is opened only until a call succeeds; later calls return false even when the
            // port is already open.
            if (serial == null)
            {
                TordeNia.Touch.Services.IDataService dataService = new TordeNia.Touch.Services.ServiceFactory().
                    CreateDataService();
                po = new PortBase();
                // The setting holds just the number, so a value of " 3 " becomes COM3.
                po.PortName = "COM" + (dataService.GetTouchAppSetting("UPS").Trim());
                po.BaudRate = 2400;
                po.Parity = Parity.None;
                po.DataBits = 8;
                po.StopBits = StopBits.One;
                serial = new SerialPBase();
                serialcon = serial.SerialPBaseCon(po);
                // Dropping the failed object lets the next call retry from scratch.
                if (!serialcon)
                    serial = null;
            }
            return serialcon;
        }

        public static byte[] FindUPS()
        {
            byte[] bt = { 81, 49, 13 };//指令  Q1 13
            serial.SendData(bt);
            // The pause gives the device time to answer before Ret reads the reply.
            Thread.Sleep(200);
            byte[] retBytes = serial.Ret();
            return retBytes;
        }

        public void CloseSerial()
        {
            serial.ClearSelf();
        }

        private  string StringToHexString(string s, Encoding encode)
        {
            byte[] b = encode.GetBytes(s);//按照指定编码将string编程字节数组
            string result = string.Empty;
            for (int i = 0; i < b.Length; i++)//逐字节变为16进制字符，以%隔开
            {
                // Each byte becomes lowercase hex with a % prefix and no padding, so bytes 0x0D
                // and 0x41 give %d%41.
                result += "%" + Convert.ToString(b[i], 16);
            }
            return result;
        }
    }


    /// <summary>
    /// Holds its own static connection, so this port is opened and kept apart from the UPS port.
    /// </summary>
    public class AccessPrint
    {
        static SerialPBase serial = null;
        static PortBase po = null;
        //创建COM对象
        public static bool IcnAccessPrint()
        {
            bool serialcon = false;
            // As with the UPS port, only the first successful call opens the port and reports success.
            if (serial == null)
            {
                TordeNia.Touch.Services.IDataService dataService = new TordeNia.Touch.Services.ServiceFactory().
                    CreateDataService();
                po = new PortBase();
                po.PortName = "COM" + (dataService.GetTouchAppSetting("Access").Trim());
                // This port runs at 9600 baud against 2400 on the UPS port, and the other settings
                // match.
                po.BaudRate = 9600;
                po.Parity = System.IO.Ports.Parity.None;
                po.DataBits = 8;
                po.StopBits = System.IO.Ports.StopBits.One;
                serial = new SerialPBase();
                serialcon = serial.SerialPBaseCon(po);
                if (!serialcon)
                    serial = null;
            }
            return serialcon;
        }

        public static byte[] FindAccessOpen()
        {
            byte[] bt = new byte[5] { 2, 1, 0x73, 0x72, 3 };
            serial.SendData(bt);
            Thread.Sleep(200);
            byte[] retBytes = serial.Ret();
            return retBytes;
        }

        public void CloseSerial()
        {
            serial.ClearSelf();
        }
    }
}
