/*
 * Static helpers for a parking-platform integration. GetSign hashes a fixed request text with
 * configured values. A group of thin lookups resolve CarService or ControllerService through
 * ObjectFactory to fetch car details, entry and exit device numbers, plate colour and device
 * records. UploadImage and HttpPostData each post a local file as multipart/form-data. File2Bytes
 * loads a file into memory, and GetGuidByNo pads a short number with the tail of a park id. The
 * class holds no state, and each call resolves its own services or opens its own request and file
 * handles.
 */
using tordenia.os.Park.Car;
using tordenia.os.Park.Controller;
using tordenia.os.Util;
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.IO;
using System.Collections.Specialized;

namespace tordenia.os.Custom.AlriRex
{
    public class AlriRexUtil
    {
        /// <summary>
        /// 获取鉴权密秘钥
        /// </summary>
        /// <returns></returns>
        public static string GetSign()
        {
            string sign = "";
            try
            {
                // Only SignUrl and Key vary in the hashed text. With SignUrl "u" and Key "k", the
                // input is "POST&u&page=1&page_size=100&k", and the page values are always 1 and
                // 100.
                sign = SecurityUtil.MD5Encrypt32(string.Format("POST&{0}&page=1&page_size=100&{1}", AlriRexConfig.SignUrl, AlriRexConfig.Key));
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("示例集团停车平台获取鉴权密秘钥失败", ex);
                // The failure is logged and then rethrown wrapped with the same message, so a
                // caller gets an exception rather than an empty signature.
                throw new Exception("示例集团停车平台获取鉴权密秘钥失败", ex);
            }
            return sign;
        }
        /// <summary>
        /// 根据车牌号获取车辆入场数据
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public static CarOutDetailModel GetCarInDetailModel(string carNumber)
        {
            // The service is resolved from ObjectFactory on every call. The lookup is the
            // plate-based car-out detail query, whose CarOutDetailModel result is returned as is.
            var carService = ObjectFactory.GetService<CarService>();
            var carInDetailModel = carService.GetCarOutDetailByLicensePlate(carNumber);
            return carInDetailModel;
        }
        /// <summary>
        /// 根据车牌号获取出口设备编号
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public static string GetOutControllerNo(string carNumber, string type)
        {
            var carService = ObjectFactory.GetService<CarService>();
            // type is passed through to CarService unchanged, and its meaning is defined there.
            var outControllerNo = carService.GetOutControllerNo(carNumber, type);
            return outControllerNo;
        }
        /// <summary>
        /// 根据车牌号获取入口设备编号
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public static string GetInControllerNo(string carNumber)
        {
            var carService = ObjectFactory.GetService<CarService>();
            var outControllerNo = carService.GetInControllerNo(carNumber);
            return outControllerNo;
        }
        /// <summary>
        /// 获取车牌颜色
        /// </summary>
        /// <param name="carNumber"></param>
        /// <returns></returns>
        public static string GetCarColor(string carNumber)
        {
            var carService = ObjectFactory.GetService<CarService>();
            var outControllerNo = carService.GetPlateColor(carNumber);
            return outControllerNo;
        }
        /// <summary>
        /// 根据设备编号获取设备信息
        /// </summary>
        /// <param name="controllerNo"></param>
        /// <returns></returns>
        public static ControllerModel GetControllerModel(string controllerNo)
        {
            var controllerService = ObjectFactory.GetService<ControllerService>();
            // The result of GetControllerByNo is returned unchanged.
            var controllerModel = controllerService.GetControllerByNo(controllerNo);
            return controllerModel;
        }
        /// <summary>
        /// 上传图片
        /// </summary>
        /// <param name="url"></param>
        /// <param name="path"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static HttpWebResponse UploadImage(string url, string path, string name)
        {
            HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
            // A new CookieContainer is attached so that cookies set during redirects of this one
            // request are kept. Nothing carries over between calls.
            CookieContainer cookieContainer = new CookieContainer();
            httpWebRequest.CookieContainer = cookieContainer;
            httpWebRequest.AllowAutoRedirect = true;
            // This limit is counted in kilobytes, so the response headers may total up to 1024 KB.
            httpWebRequest.MaximumResponseHeadersLength = 1024;
            httpWebRequest.Method = "POST";

            // 拼接分割符
            string time = DateTime.Now.Ticks.ToString("X");
            // The declared boundary is "----WebKitFormBoundary" plus the current tick count in
            // hex. Body delimiters add the leading "--", so each delimiter line reads
            // "------WebKitFormBoundary" plus those ticks.
            httpWebRequest.ContentType = "multipart/form-data;charset=utf-8;boundary=----WebKitFormBoundary" + time;
            // beginBoundary starts with CRLF so that, written after the file bytes, it also ends
            // the file part. Before the first part, that CRLF is only an empty preamble.
            byte[] beginBoundary = Encoding.UTF8.GetBytes("\r\n------WebKitFormBoundary" + time + "\r\n");
            byte[] endBoundary = Encoding.UTF8.GetBytes("\r\n------WebKitFormBoundary" + time + "--\r\n");

            //处理文件类型数据
            string fileName = name;
            // The file part is always named "file", with the name argument as its filename. Its
            // content type is fixed to application/octet-stream whatever the image format.
            StringBuilder fileFormdataTemplate = new StringBuilder(string.Format("Content-Disposition:form-data;name=\"file\";filename=\"{0}\"\r\nContent-Type:application/octet-stream\r\n\r\n", fileName));

            // 处理字符串符类型数据
            StringBuilder dataFormdataTemplate = new StringBuilder("Content-Disposition:form-data;name=\"name\"\r\n\r\n");

            // The name argument is sent twice: as the filename of the file part and as the value
            // of the "name" text part.
            byte[] filestringBytes = Encoding.UTF8.GetBytes(name);
            byte[] fileFormdataBytes = Encoding.UTF8.GetBytes(fileFormdataTemplate.ToString());
            byte[] dataFormdataBytes = Encoding.UTF8.GetBytes(dataFormdataTemplate.ToString());

            // The whole file is read into memory before the request stream is opened.
            FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
            byte[] fileContent = new byte[fileStream.Length];
            fileStream.Read(fileContent, 0, fileContent.Length);
            fileStream.Close();


            // Each part must be written in order: delimiter, header text, then content.
            // endBoundary comes last and closes the body.
            Stream postStream = httpWebRequest.GetRequestStream();
            //发送相关描述字符串
            postStream.Write(beginBoundary, 0, beginBoundary.Length);
            postStream.Write(fileFormdataBytes, 0, fileFormdataBytes.Length);
            //发送文件二进制
            postStream.Write(fileContent, 0, fileContent.Length);

            // The second delimiter ends the file content and opens the text part.
            postStream.Write(beginBoundary, 0, beginBoundary.Length);
            postStream.Write(dataFormdataBytes, 0, dataFormdataBytes.Length);
            postStream.Write(filestringBytes, 0, filestringBytes.Length);
            postStream.Write(endBoundary, 0, endBoundary.Length);

            // Closing the request stream completes the body, and this must happen before
            // GetResponse is called.
            postStream.Close();

            HttpWebResponse response;
            try
            {
                // 获取响应
                response = (HttpWebResponse)httpWebRequest.GetResponse();
            }
            catch (WebException ex)
            {
                // For an HTTP error status, the WebException carries the server's response, which
                // is returned so the caller can read its status and body. The caller then owns
                // that response and must close it.
                response = (HttpWebResponse)ex.Response;
            }
            return response;
        }
        /// <summary>
        /// 图片上传接口
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeOut"></param>
        /// <param name="fileKeyName"></param>
        /// <param name="filePath"></param>
        /// <param name="stringDict"></param>
        /// <returns></returns>
        public static string HttpPostData(string url, int timeOut, string fileKeyName, string filePath, NameValueCollection stringDict)
        {
            string responseContent;
            // The body is built in memory first so its total length is known and can be set as
            // ContentLength before anything is sent.
            var memStream = new MemoryStream();
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            // 边界符
            var boundary = "---------------" + DateTime.Now.Ticks.ToString("x");
            // 边界符
            var beginBoundary = Encoding.ASCII.GetBytes("--" + boundary + "\r\n");
            // 最后的结束符
            var endBoundary = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
            var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            webRequest.Method = "POST";
            // HttpWebRequest.Timeout is in milliseconds.
            webRequest.Timeout = timeOut;
            webRequest.ContentType = "multipart/form-data; boundary=" + boundary;
            // 设置
            var fileTemplate = string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", "file", fileKeyName);

            // The field name is always "file", and fileKeyName becomes only the filename.
            var bytes = Encoding.UTF8.GetBytes(fileTemplate);
            memStream.Write(beginBoundary, 0, beginBoundary.Length);
            memStream.Write(bytes, 0, bytes.Length);

            // The file is copied in 1024-byte chunks, and a read returning 0 marks end of file.
            var buffer = new byte[1024];
            int bytesRead; // =0
            while ((bytesRead = fs.Read(buffer, 0, buffer.Length)) != 0)
            {
                memStream.Write(buffer, 0, bytesRead);
            }

            // 写字符串
            var keyHeader = "\r\n--" + boundary + "\r\nContent-Disposition: form-data; name=\"{0}\"\r\n\r\n{1}";
            // Each key in stringDict becomes its own text part, opened by CRLF plus the delimiter,
            // which also closes the part before it. For {"a":"1"}, the bytes after the file are
            // CRLF, "--"+boundary, the header for a, a blank line, then "1".
            foreach (var formitem in stringDict.Keys.Cast<string>().Select(key => string.Format(keyHeader, key, stringDict[key])).Select(formitem => Encoding.UTF8.GetBytes(formitem)))
            {
                memStream.Write(formitem, 0, formitem.Length);
            }

            // The closing delimiter ends with "--", and only after it is written is the length
            // final.
            memStream.Write(endBoundary, 0, endBoundary.Length);
            webRequest.ContentLength = memStream.Length;
            var requestStream = webRequest.GetRequestStream();
            // The writes left the position at the end of the stream, so without this rewind the
            // Read below would copy nothing.
            memStream.Position = 0;
            var tempBuffer = new byte[memStream.Length];
            memStream.Read(tempBuffer, 0, tempBuffer.Length);
            memStream.Close();
            requestStream.Write(tempBuffer, 0, tempBuffer.Length);
            requestStream.Close();

            // This method has no catch, so a non-success status makes GetResponse throw a
            // WebException to the caller.
            var httpWebResponse = (HttpWebResponse)webRequest.GetResponse();
            using (var httpStreamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.GetEncoding("utf-8")))
            {
                responseContent = httpStreamReader.ReadToEnd();
            }
            fs.Close();
            httpWebResponse.Close();
            webRequest.Abort();
            return responseContent;
        }
        /// <summary>
        /// Stream转Bytes
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static byte[] File2Bytes(string path)
        {
            // A missing file gives an empty array rather than an exception.
            if (!System.IO.File.Exists(path))
            {
                return new byte[0];
            }
            var fi = new FileInfo(path);
            var buff = new byte[fi.Length];
            var fs = fi.OpenRead();
            fs.Read(buff, 0, Convert.ToInt32(fs.Length));
            fs.Close();
            return buff;
        }
        /// <summary>
        /// 补全guid
        /// </summary>
        /// <param name="parkid"></param>
        /// <param name="no"></param>
        /// <returns></returns>
        public static string GetGuidByNo(string parkid, string no)
        {
            // A null or empty parkid or no gives an empty string.
            if (string.IsNullOrEmpty(parkid) || string.IsNullOrEmpty(no))
                return string.Empty;
            // A no that is at least as long as parkid is returned unchanged.
            if (no.Length >= parkid.Length)
                return no;
            var index = no.Length;
            // The number keeps its own characters and takes the rest from parkid's same positions.
            // For parkid "abcdef" and no "12", index is 2 and the result is "12cdef".
            var guid = no + parkid.Substring(index);
            return guid;
        }
    }
}
