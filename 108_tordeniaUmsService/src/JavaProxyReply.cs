using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace tordenia.UmsService
{
    /// <summary>
    /// Reads a reply of the JAVA proxy, which answers each request with one GB2312 JSON object.
    /// </summary>
    public static class JavaProxyReply
    {
        /// <summary>
        /// Reads the reply in chunks of the buffer's size until it forms a whole JSON object or the
        /// proxy closes the connection, so a reply longer than the buffer or split across TCP
        /// segments is not cut short.
        /// </summary>
        public static string Receive(Socket socket, byte[] buffer)
        {
            return Receive(socket, buffer, IsWholeJsonObject);
        }

        /// <summary>
        /// Reads a GB2312 reply in chunks of the buffer's size until isComplete accepts the text
        /// received so far or the peer closes the connection.
        /// </summary>
        public static string Receive(Socket socket, byte[] buffer, Func<string, bool> isComplete)
        {
            MemoryStream received = new MemoryStream();
            string reply = "";
            int length;
            while ((length = socket.Receive(buffer, buffer.Length, SocketFlags.None)) > 0)
            {
                received.Write(buffer, 0, length);
                reply = Encoding.GetEncoding("GB2312").GetString(received.ToArray());
                if (isComplete(reply))
                {
                    break;
                }
            }
            return reply;
        }

        private static bool IsWholeJsonObject(string text)
        {
            try
            {
                JObject.Parse(text);
                return true;
            }
            catch (JsonReaderException)
            {
                return false;
            }
        }
    }
}
