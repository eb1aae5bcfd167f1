/*
 * Adds a one-shot send to screen packets. Each SyncSend opens the named port at 8 data bits, no
 * parity and one stop bit with the given baud (9600 by default), writes the Pack result and closes
 * the port again.
 */
using System;
using System.IO.Ports;

namespace TordeNia.CardSystem.Server.Com
{
    public abstract class ReqComPackage : ComPackage
    {
        /// <summary>
        /// 串口指令发送
        /// </summary>
        /// <param name="com"></param>
        public virtual void SyncSend(string com, int baud = 9600)
        {
            // The port must be free, because SerialPort.Open fails while another SerialPort holds
            // the same port.
            using (var sp = new SerialPort(com))
            {
                sp.StopBits = StopBits.One;
                sp.DataBits = 8;
                sp.Parity = Parity.None;
                sp.BaudRate = baud;
                try
                {
                    sp.Open();
                    var bytes = Pack();
                    sp.Write(bytes, 0, bytes.Length);
                }
                catch (Exception e)
                {

                    throw e;
                }
                finally
                {
                    sp.Close();
                }
            }
        }
    }
}
