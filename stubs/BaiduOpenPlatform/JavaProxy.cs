// Stand-in for the Java proxy (cn.tordenia.javaproxy.baidu.BaiduProxy), an outside TCP service that encrypts and decrypts the
// data sent to Baidu's open platform. Wire format as the callers (075/076 BaiduMapUtil.RequestJavaProxy) write it: one message
// "CLASS|ACTION:{"data":{"data":TEXT,"key":KEY}}" (GB2312 from 076, UTF-8 from 075; the reply is in the request's encoding),
// answered with {"status":true,"data":{"sign":RESULT}} or {"status":false,"msg":...}.
// The proxy's real cipher is the partner's and is not known here: this one is a plain reversible one (the UTF-8 text XORed
// with the key's UTF-8 bytes, in base64), and OpenPlatform reverses it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BaiduOpenPlatform
{
    public sealed class JavaProxy : IDisposable
    {
        readonly TcpListener listener;

        public JavaProxy(string address, int port)
        {
            listener = new TcpListener(IPAddress.Parse(address), port);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static string Seal(string data, string key)
        {
            return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(data), key));
        }

        public static string Open(string sealedData, string key)
        {
            return Encoding.UTF8.GetString(Xor(Convert.FromBase64String(sealedData), key));
        }

        static byte[] Xor(byte[] data, string key)
        {
            byte[] k = Encoding.UTF8.GetBytes(key);
            if (k.Length == 0) throw new ArgumentException("empty key");
            for (int i = 0; i < data.Length; i++) data[i] ^= k[i % k.Length];
            return data;
        }

        void Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(client));
            }
        }

        static void Answer(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    stream.ReadTimeout = 10000;
                    var received = new MemoryStream();
                    byte[] buffer = new byte[4096];
                    Encoding encoding = null;
                    string proxyClass = null, action = null;
                    JObject message = null;
                    // the callers send one message and wait: read until it is whole
                    while (message == null)
                    {
                        int n = stream.Read(buffer, 0, buffer.Length);
                        if (n <= 0) return;
                        received.Write(buffer, 0, n);
                        encoding = Utf8OrGb2312(received.ToArray());
                        string text = encoding.GetString(received.ToArray());
                        int bar = text.IndexOf('|'), colon = bar < 0 ? -1 : text.IndexOf(':', bar);
                        if (colon < 0) continue;
                        proxyClass = text.Substring(0, bar);
                        action = text.Substring(bar + 1, colon - bar - 1);
                        try { message = JObject.Parse(text.Substring(colon + 1)); } catch (JsonReaderException) { }
                    }
                    JObject reply;
                    try
                    {
                        if (proxyClass != "cn.tordenia.javaproxy.baidu.BaiduProxy") throw new InvalidOperationException("unknown class " + proxyClass);
                        string data = (string)message["data"]["data"], key = (string)message["data"]["key"];
                        string result = action == "encrypt" ? Seal(data, key) : action == "decrypt" ? Open(data, key) : throw new InvalidOperationException("unknown action " + action);
                        reply = new JObject { ["status"] = true, ["data"] = new JObject { ["sign"] = result } };
                    }
                    catch (Exception ex)
                    {
                        reply = new JObject { ["status"] = false, ["msg"] = ex.Message };
                    }
                    byte[] bytes = encoding.GetBytes(reply.ToString(Formatting.None));
                    stream.Write(bytes, 0, bytes.Length);
                }
                catch (IOException) { }
            }
        }

        static Encoding Utf8OrGb2312(byte[] bytes)
        {
            try { new UTF8Encoding(false, true).GetString(bytes); return Encoding.UTF8; }
            catch (DecoderFallbackException) { return Encoding.GetEncoding("GB2312"); }
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
