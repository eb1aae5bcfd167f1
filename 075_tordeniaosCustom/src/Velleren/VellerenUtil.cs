/*
 * File helpers for export. ObjectToXml serializes an object into an XML file, creating its folder
 * first. GetData gives a millisecond timestamp string. Ftp uploads an XML file to an FTP URL and
 * returns the server's status text. Failures in ObjectToXml and Ftp are logged and reported
 * through the return value rather than thrown.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using tordenia.os.Util;

namespace tordenia.os.Custom.Velleren
{
    public class VellerenUtil
    {
        /// <summary>
        ///  将对象序列化为XML文件
        /// </summary>
        public static bool ObjectToXml(string xmlName, string xmlPath, object data)
        {
            try
            {
                // The folder is created when missing so the writer can open a path in a new
                // directory. An existing file with the same name is overwritten.
                if (!Directory.Exists(xmlPath))
                {
                    Directory.CreateDirectory(xmlPath);
                }
                // The serializer is built from the runtime type of data, so a derived object is
                // written with its own members.
                var serializer = new XmlSerializer(data.GetType());
                using (var writer = new StreamWriter(Path.Combine(xmlPath, xmlName)))
                {
                    serializer.Serialize(writer, data);
                }

            }
            catch (Exception ex)
            {
                Util.Logger.GetRoot().Error("将对象序列化为XML文件时失败！" + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        ///  传输时间戳
        /// </summary>
        public static string GetData(DateTime nowTime)
        {
            DateTime dtStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // A nowTime one second after the Unix epoch gives "1000". The subtraction ignores
            // DateTimeKind, so a local time is counted as if it were UTC.
            return Convert.ToString((long)(nowTime - dtStart).TotalMilliseconds);
        }

        /// <summary>
        /// FTP传输
        /// </summary>
        public static string Ftp(string ftpUrl, string user, string pwd, string xmlPath)
        {
            string result = "";
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Loading and re-saving through XmlDocument requires the file to be well-formed
                // XML. It also puts the bytes in memory so ContentLength can be set.
                xmlDoc.Load(xmlPath);
                MemoryStream stream = new MemoryStream();
                xmlDoc.Save(stream);
                stream.Position = 0;
                // 为ftp创建request对象，采用FtpWebRequest类
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(ftpUrl);
                // STOR 命令, 将本地文件上传至 FTP 服务器；如果文件名已存在，将覆盖服务器上的文件
                request.Method = WebRequestMethods.Ftp.UploadFile;
                // 凭证，用户验证
                request.Credentials = new NetworkCredential(user, pwd);
                // ftp验证使用二进制模式
                request.UseBinary = true;
                // 上传文件长度
                request.ContentLength = stream.Length;
                //写入上传内容流
                using (Stream sm = request.GetRequestStream())
                {
                    stream.CopyTo(sm);
                }

                //获取FTP响应
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                {
                    //响应描述消息
                    result = response.StatusDescription;
                }

            }
            catch (Exception ex)
            {
                Util.Logger.GetRoot().Error("FTP上传失败！" + ex.Message);
            }
            // result stays empty on any failure, so an empty string means the upload did not
            // complete.
            return result;
        }
    }
}
