/*
 * Wraps CarService and ControllerService lookups, resolved through ObjectFactory, and builds
 * multipart/form-data POSTs with HttpWebRequest. HttpPostData is the uploader
 * LorvoViaBusiness.UploadFile calls. It assembles the whole body in a MemoryStream so
 * Content-Length is known before the request stream opens, then returns the response text.
 * UploadImage writes straight to the request stream and hands back the HttpWebResponse itself. The
 * remaining helpers read a file into bytes and compose an id from a number and a park id.
 */
using tordenia.os.Park.Car;
using tordenia.os.Park.Controller;
using tordenia.os.Util;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace tordenia.os.Custom.LorvoVia
{
    public class LorvoViaUtil
    {
        /// <summary>
        /// 根据车牌获取该车停车的详细订单
        /// </summary>
        /// <param name="carNumber">车牌号</param>
        /// <returns></returns>
        public static CarOutDetailModel GetCarInDetailModel(string carNumber)
        {
            // The service is fetched from ObjectFactory on each call; nothing is cached in this
            // class.
            CarService carSvr = ObjectFactory.GetService<CarService>();
            CarOutDetailModel detail = carSvr.GetCarOutDetailByLicensePlate(carNumber);
            return detail;
        }

        /// <summary>
        /// 获取出口控制器
        /// </summary>
        /// <param name="type">H1 在线 H3 缓存</param>
        /// <returns></returns>
        public static string GetOutControllerNo(string carNumber, string type)
        {
            CarService carSvr = ObjectFactory.GetService<CarService>();
            // Both the plate and the type code are passed through unchanged, with no validation
            // here.
            return carSvr.GetOutControllerNo(carNumber, type);
        }

        public static string GetInControllerNo(string carNumber)
        {
            CarService carSvr = ObjectFactory.GetService<CarService>();
            string ret = carSvr.GetInControllerNo(carNumber);
            return ret;
        }

        public static string GetCarColor(string carNumber)
        {
            CarService carSvr = ObjectFactory.GetService<CarService>();
            var color = carSvr.GetPlateColor(carNumber);
            return color;
        }

        /// <summary>
        /// 根据控制器编号获取控制器信息
        /// </summary>
        /// <param name="controllerNo">控制器编号</param>
        /// <returns></returns>
        public static ControllerModel GetControllerModel(string controllerNo)
        {
            ControllerService ctrSvr = ObjectFactory.GetService<ControllerService>();
            var ctrl = ctrSvr.GetControllerByNo(controllerNo);
            return ctrl;
        }

        //接口调用方法
        public static HttpWebResponse UploadImage(string url, string path, string name)
        {
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            CookieContainer cookieCon = new CookieContainer();
            request.CookieContainer = cookieCon;
            request.AllowAutoRedirect = true;
            request.MaximumResponseHeadersLength = 1024;
            request.Method = "POST";
            // The boundary is the current tick count in hex, which varies from call to call at
            // tick resolution.
            string strBoundary = DateTime.Now.Ticks.ToString("X");
            // The header declares the boundary with four leading dashes. Body lines carry two more
            // dashes, as multipart framing requires before a declared boundary.
            request.ContentType = "multipart/form-data;charset=utf-8;boundary=----WebKitFormBoundary" + strBoundary;
            //文件开头
            byte[] itemBoundaryBytes = Encoding.UTF8.GetBytes("\r\n------WebKitFormBoundary" + strBoundary + "\r\n");
            // 结尾
            byte[] endBoundaryBytes = Encoding.UTF8.GetBytes("\r\n------WebKitFormBoundary" + strBoundary + "--\r\n");
            string fileName = name;
            //file标识
            StringBuilder sbHeader = new StringBuilder(string.Format("Content-Disposition:form-data;name=\"file\";filename=\"{0}\"\r\nContent-Type:application/octet-stream\r\n\r\n", fileName));
            //数据标识
            StringBuilder sbHeader1 = new StringBuilder("Content-Disposition:form-data;name=\"name\"\r\n\r\n");
            byte[] data = System.Text.Encoding.UTF8.GetBytes(name);
            byte[] postHeaderBytes = Encoding.UTF8.GetBytes(sbHeader.ToString());
            byte[] postHeaderBytes1 = Encoding.UTF8.GetBytes(sbHeader1.ToString());
            //获取文件
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            byte[] bArr = new byte[fs.Length];
            fs.Read(bArr, 0, bArr.Length);
            fs.Close();
            Stream postStream = request.GetRequestStream();

            postStream.Write(itemBoundaryBytes, 0, itemBoundaryBytes.Length); //文件开头
            postStream.Write(postHeaderBytes, 0, postHeaderBytes.Length); //文件标识
            postStream.Write(bArr, 0, bArr.Length);//文件
            // This boundary closes the file part and opens the "name" part.
            postStream.Write(itemBoundaryBytes, 0, itemBoundaryBytes.Length);//换行
            postStream.Write(postHeaderBytes1, 0, postHeaderBytes1.Length);//数据标识
            // The "name" field carries the same name given as the file part's filename.
            postStream.Write(data, 0, data.Length); //文件数据名
            postStream.Write(endBoundaryBytes, 0, endBoundaryBytes.Length); //结尾
            string str = "\r\n----WebKitFormBoundary" + strBoundary + "\r\n" + sbHeader.ToString() + " xx \r\n----WebKitFormBoundary" + strBoundary + "\r\n" + sbHeader1.ToString() + "test234\r\n----WebKitFormBoundary" + strBoundary + "--\r\n";
            postStream.Close();
            HttpWebResponse response;
            try
            {
                response = request.GetResponse() as HttpWebResponse;
            }
            catch (System.Net.WebException webEx)
            {
                // A server error status returns its response instead of throwing. When no response
                // arrived, webEx.Response is null, and so is the return value.
                response = (HttpWebResponse)webEx.Response;
            }
            return response;
        }

        public static string HttpPostData(string url, int timeOut, string fileKeyName,
                             string filePath, NameValueCollection stringDict)
        {
            string responseContent;
            var memStream = new MemoryStream();
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            // 边界符
            var boundary = "---------------" + DateTime.Now.Ticks.ToString("x");
            // 边界符
            var beginBoundary = Encoding.ASCII.GetBytes("--" + boundary + "\r\n");

            //文件写入流
            var fileStream = new FileStream(filePath, FileMode.Open,
                                            FileAccess.Read);

            // 最后的结束符
            var endBoundary = Encoding.ASCII.GetBytes("--" + boundary + "--\r\n");

            // 设置属性
            webRequest.Method = "POST";
            // HttpWebRequest.Timeout is in milliseconds and applies to GetRequestStream and
            // GetResponse.
            webRequest.Timeout = timeOut;
            webRequest.ContentType = "multipart/form-data; boundary=" + boundary;
            // 写入文件
            const string filePartHeader =
                "Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\n" +
                 "Content-Type: application/octet-stream\r\n\r\n";
            // The part name is always "file"; fileKeyName only sets the filename attribute.
            var header = string.Format(filePartHeader, "file", fileKeyName);
            var headerbytes = Encoding.UTF8.GetBytes(header);
            memStream.Write(beginBoundary, 0, beginBoundary.Length);
            memStream.Write(headerbytes, 0, headerbytes.Length);
            // The file is copied into the body in 1 KB chunks until Read returns 0.
            var buffer = new byte[1024];
            int bytesRead;
            while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
            {
                memStream.Write(buffer, 0, bytesRead);
            }
            // 写入字符串的Key
            var stringKeyHeader = "\r\n--" + boundary +
                                   "\r\nContent-Disposition: form-data; name=\"{0}\"" +
                                   "\r\n\r\n{1}\r\n";

            // One part is written per key in the collection. In UploadFile this is a single "file"
            // field holding the file name.
            foreach (byte[] formitembytes in from string key in stringDict.Keys
                                             select string.Format(stringKeyHeader, key, stringDict[key])
                                                 into formitem
                                                 select Encoding.UTF8.GetBytes(formitem))
            {
                memStream.Write(formitembytes, 0, formitembytes.Length);
            }

            // 写入最后的结束边界符
            memStream.Write(endBoundary, 0, endBoundary.Length);

            // Content-Length must be set before GetRequestStream, which is why the body is built
            // fully in memory first.
            webRequest.ContentLength = memStream.Length;

            var requestStream = webRequest.GetRequestStream();

            // The memory stream is rewound so the Read below copies the body from its start.
            memStream.Position = 0;
            var tempBuffer = new byte[memStream.Length];
            memStream.Read(tempBuffer, 0, tempBuffer.Length);
            memStream.Close();

            requestStream.Write(tempBuffer, 0, tempBuffer.Length);
            requestStream.Close();

            // Error HTTP statuses throw WebException here and propagate to the caller.
            var httpWebResponse = (HttpWebResponse)webRequest.GetResponse();
            using (var httpStreamReader = new StreamReader(httpWebResponse.GetResponseStream(),
                                                               Encoding.GetEncoding("utf-8")))
            {
                responseContent = httpStreamReader.ReadToEnd();
            }
            fileStream.Close();
            httpWebResponse.Close();
            webRequest.Abort();
            return responseContent;
        }

        //图片转字节数组
        public static byte[] File2Bytes(string path)
        {
            // A missing file yields an empty array instead of an exception.
            if (!File.Exists(path))
            {
                return new byte[0];
            }

            FileInfo fi = new FileInfo(path);
            byte[] buff = new byte[fi.Length];

            FileStream fs = fi.OpenRead();
            fs.Read(buff, 0, Convert.ToInt32(fs.Length));
            fs.Close();

            return buff;
        }

        public static string GetGuidByNo(string parkid, string no)
        {
            // Either input being null or empty yields an empty string.
            if (string.IsNullOrEmpty(parkid) || string.IsNullOrEmpty(no))
                return string.Empty;

            // A number at least as long as the park id is returned unchanged.
            if (no.Length >= parkid.Length)
                return no;

            int nolen = no.Length;
            // The number replaces the start of the park id. For example, parkid "ABCDEFGH" with no
            // "12" gives "12CDEFGH".
            string guid = no + parkid.Substring(nolen);
            return guid;
        }


        static Func<string, byte[]> dek;
    }
}
