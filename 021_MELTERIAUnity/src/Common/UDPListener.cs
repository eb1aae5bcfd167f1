/*
 * Receives UDP datagrams on one local port on a background thread and hands each payload to
 * OnListening subscribers. The constructor binds the socket immediately and Start launches the
 * receive loop. Stop sets the done flag, closes the socket so the pending Receive returns with an
 * error, and aborts the thread if it is still running.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace MELTERIA.Unity.Common
{
    public class UDPListener
    {
        private UdpClient _listener;
        private Thread _t;
        private int _listenPort = 11000;
        private bool _done = false;


        public event EventHandler<UdpEventArgs> OnListening;

        public event EventHandler<UdpEventArgs> OnStatusChanged;

        public int ListenPort
        {
            get { return _listenPort; }
        }

        public UDPListener()
        {
            _listener = new UdpClient(_listenPort);
        }

        public UDPListener(int port)
        {
            // An out-of-range port is ignored and the default 11000 is kept; binding a port that
            // is already in use throws here, not in Start.
            if (port >= IPEndPoint.MinPort && port <= IPEndPoint.MaxPort)
            {
                _listenPort = port;
            }
            _listener = new UdpClient(_listenPort);
        }


        public void Start()
        {
            _t = new Thread(() =>
            {
                IPEndPoint groupEP = new IPEndPoint(IPAddress.Any, _listenPort);

                while (!_done)
                {
                    try
                    {
                        Console.WriteLine("Waiting for broadcast");
                        // Blocks until a datagram arrives and overwrites groupEP with the sender's
                        // address; event handlers run on this worker thread.
                        byte[] bytes = _listener.Receive(ref groupEP);
                        if (OnListening != null)
                        {
                            OnListening(this, new UdpEventArgs(ListenType.Data, "", bytes));
                        }
                        Console.WriteLine("Received broadcast from {0} :\n {1}\n", groupEP.ToString(), Encoding.ASCII.GetString(bytes, 0, bytes.Length));

                    }
                    catch (Exception e)
                    {
                        // Errors are logged and the loop continues, so after Stop closes the
                        // socket the failing Receive lands here, and the loop then sees _done and
                        // exits.
                        Console.WriteLine(e.ToString());
                        Logger.Error(string.Format("接收处理UDP数据包错误：{0}", e.Message), e);
                    }
                }
            });
            _t.Start();
        }

        public void Stop()
        {
            _done = true;
            try
            {
                _listener.Close();
                if (_t != null && _t.ThreadState != ThreadState.Stopped)
                {
                    _t.Abort();
                }
            }
            catch (Exception)
            {
                
            }
        }
    }
}
