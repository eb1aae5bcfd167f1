/*
 * Frames messages for both the long and the short connections. Each message is a 5-byte length
 * header followed by the UTF-8 body. sendData writes the header least significant byte first, and
 * receiveData reverses that, reading the header and then exactly that many body bytes.
 */
using System;
using System.Text;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.IO;
using System.Web;

namespace ParkClient
{
    class TCPData
    {
        /// <summary>
        /// Maps a lowercase hex digit to its value 0–15; Convert.ToString(n, 16) yields only such
        /// digits, so IndexOf never returns -1 here.
        /// </summary>
        static byte charToByte(char c)
        {
            return (byte)"0123456789abcdef".IndexOf(c);
        }

        static char IntToChar(int i)
        {
            return "0123456789abcdef".ToCharArray(i, 1)[0];
        }

        public String receiveData(NetworkStream ntwStream, TcpClient tcpClient)
        {
            DateTime st = DateTime.Now;
            Byte[] bytes = new Byte[5];
            String returnData = "";
            if (tcpClient.Connected)
            {
                int numBytesRead = ntwStream.Read(bytes, 0, bytes.Length);
                //获取长度(封装好的数据包)
                String dataLength = "";
                // Builds hex text from byte 4 down to byte 0, high nibble first, so the header 2c
                // 01 00 00 00 gives "000000012c", which parses to 300.
                for (int i = 4; i >= 0; i--)
                {
                    dataLength += IntToChar((bytes[i] & 0xf0) >> 4);
                    dataLength += IntToChar((bytes[i] & 0x0f));
                }
                int length = Convert.ToInt32(dataLength, 16);
                MemoryStream recStream = new MemoryStream();
                byte[] recBuffer = new byte[4096];
                int numBytesRead2 = 0;
                // Reads until the announced length is reached; if the peer closes early (Read
                // returns 0), the partial body is decoded as it is.
                while (numBytesRead2 < length)
                {
                    int n = ntwStream.Read(recBuffer, 0, Math.Min(recBuffer.Length, length - numBytesRead2));
                    if (n <= 0)
                        break;
                    recStream.Write(recBuffer, 0, n);
                    numBytesRead2 += n;
                }
                returnData = System.Text.Encoding.UTF8.GetString(recStream.ToArray());
                recStream.Close();
            }
            else
            {
                JObject retObj = new JObject();
                retObj.Add("seqno", "");
                retObj.Add("result", 2);
                retObj.Add("systime", String.Format("{0:yyyyMMddHHmmss}", st));
                retObj.Add("msg", "网络连接失败！");
                returnData = retObj.ToString();
            }
            return returnData;
        }

        public void sendData(NetworkStream ntwStream, String sendMessage)
        {
            Byte[] bytes = new Byte[5];
            try
            {
                byte[] sendBytes = System.Text.Encoding.UTF8.GetBytes(sendMessage.ToString());
                //把长度封装到包头(5bytes)
                string sendStringLen = Convert.ToString(sendBytes.Length, 16);
                int count = 0; 
                int i = 0; 
                // Walks the hex digits from the least significant one, filling the low and then
                // the high nibble of each header byte: 300 is "12c", so c and then 2 go into byte
                // 0 (0x2c), then 1 into byte 1.
                for (int j = sendStringLen.Length - 1; j >= 0; j--, i++, count++) 
                { 
                    if (i % 2 == 0) 
                    { 
                        bytes[count / 2] = (byte)(bytes[count / 2] | charToByte(sendStringLen[j])); 
                    }
                    else
                    {
                        bytes[count / 2] = (byte)(bytes[count / 2] | charToByte(sendStringLen[j]) << 4);
                    }
                }
                MemoryStream tStream=new MemoryStream(sendBytes.Length+bytes.Length);
                tStream.Write(bytes,0,bytes.Length);
                tStream.Flush();
                tStream.Write(sendBytes,0,sendBytes.Length);
                ntwStream.Write(tStream.GetBuffer(), 0, tStream.GetBuffer().Length); 
                tStream.Flush(); 
                tStream.Close(); 
                tStream.Dispose();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message); 
            } 
        }
    }
}
