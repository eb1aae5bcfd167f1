/*
 * Runs a TCP listener on its own thread. Start binds to the configured endpoint, and the accept
 * loop hands each connection to the thread pool, which does one read into a 1024-byte buffer and
 * then closes the connection. Stop closes the listener to end the loop, then aborts the thread if
 * it is still alive.
 */
using System;
using System.Linq;
using System.Net.Sockets;
using System.Net;
using System.Threading;

namespace BELRANOR.Util.NetComm
{
    /// <summary>
    /// TCP通信实现类
    /// </summary>
    public class TcpCommand
    {
        private Socket _tcpListener = null;
        private Thread _listenThread = null;
        private bool _bRunning = false;
        private IPEndPoint _tcpServerPoint = null;
        private int _bufferSize = 0;

        public TcpCommand(int bufferSize, IPEndPoint tcpPoint)
        {
            this._bufferSize = bufferSize;
            this._tcpServerPoint = tcpPoint;
        }

        /// <summary>
        /// 启动TCP服务
        /// </summary>
        public void Start()
        {
            // The flag is set before the thread starts, so the accept loop's first check passes.
            _bRunning = true;
            _tcpListener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _tcpListener.Bind(_tcpServerPoint);
            // Up to 100 pending connections may queue before being accepted.
            _tcpListener.Listen(100);

            //启动接收线程
            _listenThread = new Thread(AcceptData);
            _listenThread.Start();
        }

        /// <summary>
        /// 停止TCP服务
        /// </summary>
        public void Stop()
        {
            // Calling Stop before Start, or twice, does nothing.
            if (!_bRunning)
            {
                return;
            }
            try
            {
                _tcpListener.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }

            // Closing the listener makes a blocked Accept fail. A SocketException there breaks the
            // accept loop.
            _tcpListener.Close();
            _tcpListener = null;
            _bRunning = false;

            // The pause gives the accept thread time to leave its loop before the abort check
            // below.
            Thread.Sleep(200);
            try
            {
                if (_listenThread != null && _listenThread.ThreadState != ThreadState.Stopped)
                {
                    _listenThread.Abort();
                }
            }
            catch (Exception)
            {
                _listenThread.Join(200);
            }
            _listenThread = null;
        }
        

        /// <summary>
        /// 接收线程方法
        /// </summary>
        private void AcceptData()
        {
            while (this._bRunning)
            {
                Socket socket;
                try
                {
                    socket = _tcpListener.Accept();
                }
                catch (SocketException)
                {
                    break;
                }
                // Each connection gets its own buffer because the work item runs after the loop
                // has moved on. One Receive reads at most 1024 bytes.
                var buf = new byte[1024];
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        socket.Receive(buf);
                        socket.Shutdown(SocketShutdown.Both);
                    }
                    catch (SocketException)
                    {
                    }
                    finally
                    {
                        socket.Close();
                    }
                });
            }
        }
    }
}
