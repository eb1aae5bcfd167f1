/*
 * Drives an IC card reader over a serial port with binary packets. Open starts a background thread
 * that decodes packets continuously. 0x2882 packets become Received events with the card's physics
 * number, and a packet whose command matches the pending request goes to Write. Write sends one
 * request and blocks until that reply arrives or the timeout passes. The fields cmd and response,
 * plus autoEvent, carry that hand-off between the two threads.
 */
using System.IO.Ports;
using System.Threading;
using TordeNia.CardSystem.Server.Packages;
using X2882ResPackage = TordeNia.CardSystem.Server.Packages.X2882ResPackage;

namespace TordeNia.CardSystem.Server.Com
{
    /// <summary>
    /// 用串口连接的IC卡读写器
    /// </summary>
    public class ICCardReader : CardReader
    {
        private Thread readThread;
        private AutoResetEvent autoEvent;
        private ManualResetEvent threadStop;

        public ICCardReader(string com)
            : base(com)
        {
        }

        public ICCardReader(string com, int baud)
            : base(com, baud)
        {
        }

        public override void Open()
        {
            base.Open();

            autoEvent = new AutoResetEvent(false);
            threadStop = new ManualResetEvent(false);

            readThread = new Thread(Read);
            readThread.IsBackground = true;
            readThread.Start();
        }


        #region T
        private void Read()
        {
            // ReadPackage returns null when a read times out or fails, so the loop keeps polling
            // and can notice threadStop.
            using (var reader = new PackageStreamReader(SerailPort.BaseStream))
            {
                while (SerailPort.IsOpen)
                {
                    Package p = null;
                    try
                    {
                        p = reader.ReadPackage();
                    }
                    catch (ThreadAbortException)
                    {
                        Thread.ResetAbort();
                    }
                    if (threadStop.WaitOne(0))
                        return;
                    if (p != null)
                    {

                        if (p.Command == 0x2882)
                            OnReceived(p.Create<X2882ResPackage>().CardPhysicsNo);
                        else if (p.Command == cmd)
                        {
                            response = p;
                            autoEvent.Set();
                        }
                    }
                }
            }
        }



        private ushort cmd;
        private Package response;
        public Package Write(Package package)
        {
            try
            {
                // cmd is set before sending so the read thread can recognise the reply. Resetting
                // clears a signal left over from an earlier reply.
                cmd = package.Command;
                autoEvent.Reset();
                // The writer is not disposed, because its Dispose would close the port's base
                // stream.
                var writer = new PackageStreamWriter(SerailPort.BaseStream);
                writer.WritePackage(package);
                if (autoEvent.WaitOne(SerailPort.WriteTimeout))
                {
                    return response.Clone();
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        public override void Close()
        {
            // The read thread checks this flag after each ReadPackage, which returns within the
            // read timeout. Sleeping that long lets it exit before the port closes.
            threadStop.Set();
            Thread.Sleep(SerailPort.ReadTimeout);
            base.Close();
        }
    }
}
