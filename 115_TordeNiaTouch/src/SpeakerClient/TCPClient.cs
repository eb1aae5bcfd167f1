// Written for the build: the intercom's TCP client. Connect opens the socket and starts a reader thread that hands
// every received block to DataReceived; a dropped or refused connection raises ClientDisconnected or ExceptionAppeared.
using System;
using System.Net.Sockets;
using System.Threading;

namespace TordeNia.Touch.SpeakerClient
{
    public class TCPClient
    {
        public delegate void DelegateConnection(TCPClient client, string info);
        public delegate void DelegateException(TCPClient client, Exception ex);
        public delegate void DelegateDataReceived(TCPClient client, byte[] bytes);

        public event DelegateConnection ClientConnected;
        public event DelegateConnection ClientDisconnected;
        public event DelegateException ExceptionAppeared;
        public event DelegateDataReceived DataReceived;

        private readonly string m_Host;
        private readonly int m_Port;
        private TcpClient m_Client;
        private NetworkStream m_Stream;

        public TCPClient(string host, int port)
        {
            m_Host = host;
            m_Port = port;
        }

        public bool Connected { get { return m_Client != null && m_Client.Connected; } }

        /// <summary>
        /// TcpClient.Connect blocks and throws to the caller if the host can't be reached.
        /// ClientConnected is raised on the caller's thread before the reader starts.
        /// </summary>
        public void Connect()
        {
            m_Client = new TcpClient();
            m_Client.Connect(m_Host, m_Port);
            m_Stream = m_Client.GetStream();
            ClientConnected?.Invoke(this, m_Host + ":" + m_Port);
            // The reader is a background thread, so an open connection does not keep the process
            // alive on exit.
            new Thread(ReadLoop) { IsBackground = true }.Start();
        }

        public void Send(byte[] data)
        {
            // Before Connect or after Disconnect, this silently sends nothing. Otherwise it writes
            // synchronously on the calling thread.
            if (m_Stream != null) m_Stream.Write(data, 0, data.Length);
        }

        public void Disconnect()
        {
            // The fields are cleared before Close, so the reader's catch sees m_Client as null and
            // reports ClientDisconnected instead of ExceptionAppeared.
            var client = m_Client;
            m_Client = null;
            m_Stream = null;
            if (client != null) client.Close();
        }

        private void ReadLoop()
        {
            var stream = m_Stream;
            var buffer = new byte[4096];
            try
            {
                int read;
                // Read returns 0 when the remote side closes, which ends the loop and raises
                // ClientDisconnected.
                while (stream != null && (read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // Each block is copied because the 4096-byte buffer is reused on the next
                    // read, and handlers may keep the bytes they receive. The event is raised on
                    // the reader thread.
                    var bytes = new byte[read];
                    Array.Copy(buffer, bytes, read);
                    DataReceived?.Invoke(this, bytes);
                }
                ClientDisconnected?.Invoke(this, "closed");
            }
            catch (Exception ex)
            {
                if (m_Client != null) ExceptionAppeared?.Invoke(this, ex);
                else ClientDisconnected?.Invoke(this, "closed");
            }
        }
    }
}
