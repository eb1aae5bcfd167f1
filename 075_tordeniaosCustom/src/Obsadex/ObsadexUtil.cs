/*
 * Static helpers for the Obsadex platform. GetSignature makes a Base64 HMAC-SHA1 of a string, and
 * HttpPostData and UploadImage send a local file as multipart/form-data and return the reply text.
 * GetFileBase64String shrinks an image in steps and returns it as Base64. The helpers share no
 * state; each call opens its own file and request.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Custom.Obsadex
{
    /// <summary>
    /// Static helpers for the Obsadex adapter: request signing, multipart uploads and
    /// image-to-Base64 conversion.
    /// </summary>
    [DataContract]
    public class ObsadexUtil
    {

        #region 生成 HMAC_SHA1 为 Base64的签名

        /// <summary>
        /// 生成 HMAC_SHA1 为 Base64的签名
        /// </summary>
        /// <param name="rawstr">待加密原文</param>
        /// <param name="appSecret">密钥</param>
        /// <returns></returns>
        public static string GetSignature(string rawstr, string appSecret)
        {
            // Key and text are both taken as UTF-8 bytes, and the 20-byte HMAC-SHA1 digest is
            // Base64 encoded into a 28-character string.
            try
            {
                HMACSHA1 hmacsha1 = new HMACSHA1();
                hmacsha1.Key = System.Text.Encoding.UTF8.GetBytes(appSecret);
                byte[] dataBuffer = System.Text.Encoding.UTF8.GetBytes(rawstr);
                byte[] hashBytes = hmacsha1.ComputeHash(dataBuffer);
                return Convert.ToBase64String(hashBytes);
            }
            catch (Exception exp)
            {
                throw new Exception(string.Format("示例区停车平台获取HMAC_SHA1加密的密文失败！加密原文：{0}  /r/n{1}", rawstr, exp.Message));
            }
        }
        #endregion

        #region 上传文件

        /// <summary>
        /// Builds the whole multipart body in a MemoryStream first so that ContentLength can be set
        /// before the request stream is opened. The file part comes first, then one text part per
        /// stringDict entry, then the closing boundary. timeOut is in milliseconds, as
        /// HttpWebRequest.Timeout expects.
        /// </summary>
        public static string HttpPostData(string url, int timeOut, string fileKeyName, string filePath, NameValueCollection stringDict)
        {
            string responseContent;
            var memStream = new MemoryStream();
            var webRequest = (HttpWebRequest)WebRequest.Create(url);
            // The boundary is the current tick count in lower-case hex, so each call gets a fresh
            // boundary.
            var boundary = "---------------" + DateTime.Now.Ticks.ToString("x");
            var beginBoundary = Encoding.ASCII.GetBytes("--" + boundary + "\r\n");
            var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            var endBoundary = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");
            //请求头部信息
            webRequest.Method = "POST";
            webRequest.Timeout = timeOut;
            webRequest.ContentType = "multipart/form-data; boundary=" + boundary;
            // The form field is always named file; fileKeyName is only the filename reported to
            // the server.
            string header = $"Content-Disposition: form-data; name=\"{"file"}\"; filename=\"{fileKeyName}\"\r\nContent-Type: application/octet-stream\r\n\r\n";
            var headerbytes = Encoding.UTF8.GetBytes(header);
            memStream.Write(beginBoundary, 0, beginBoundary.Length);
            memStream.Write(headerbytes, 0, headerbytes.Length);
            var buffer = new byte[1024];
            int bytesRead;
            // Copies the file in 1024-byte chunks until Read returns 0.
            while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
            {
                memStream.Write(buffer, 0, bytesRead);
            }

            // 写入字符串的Key
            var stringKeyHeader = "\r\n--" + boundary +
                                  "\r\nContent-Disposition: form-data; name=\"{0}\"" +
                                  "\r\n\r\n{1}";

            // Each text part opens with CRLF plus the boundary, which also closes the part before
            // it. With an empty collection, the closing boundary follows the file bytes directly.
            foreach (byte[] formitembytes in from string key in stringDict.Keys
                                             select string.Format(stringKeyHeader, key, stringDict[key])
                                                 into formitem
                                             select Encoding.UTF8.GetBytes(formitem))
            {
                memStream.Write(formitembytes, 0, formitembytes.Length);
            }

            // 写入最后的结束边界符
            memStream.Write(endBoundary, 0, endBoundary.Length);
            // This must be set before GetRequestStream, and the length counts every boundary,
            // every header and the full file.
            webRequest.ContentLength = memStream.Length;

            var requestStream = webRequest.GetRequestStream();

            // Rewinds the stream so the buffered body is read from its start.
            memStream.Position = 0;
            var tempBuffer = new byte[memStream.Length];
            memStream.Read(tempBuffer, 0, tempBuffer.Length);
            memStream.Close();

            requestStream.Write(tempBuffer, 0, tempBuffer.Length);
            requestStream.Close();

            var httpWebResponse = (HttpWebResponse)webRequest.GetResponse();

            using (var httpStreamReader = new StreamReader(httpWebResponse.GetResponseStream(),
                                                        Encoding.GetEncoding("utf-8")))
            {
                responseContent = httpStreamReader.ReadToEnd();
            }

            fileStream.Close();
            httpWebResponse.Close();
            // Abort runs only after the response text has been read, so it just releases the
            // request.
            webRequest.Abort();

            return responseContent;
        }

        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="uploadUrl"></param>
        /// <param name="imgPath"></param>
        /// <param name="fileparameter"></param>
        /// <returns></returns>
        public static string UploadImage(string uploadUrl, string imgPath, string fileparameter = "file")
        {
            // Unlike HttpPostData, this writes straight to the request stream without setting
            // ContentLength, reads the whole image into memory first, and follows redirects.
            HttpWebRequest request = WebRequest.Create(uploadUrl) as HttpWebRequest;
            request.AllowAutoRedirect = true;
            request.Method = "POST";
            string boundaryText = DateTime.Now.Ticks.ToString("X");
            request.ContentType = "multipart/form-data;charset=utf-8;boundary=" + boundaryText;
            byte[] bourder = Encoding.UTF8.GetBytes("\r\n--" + boundaryText + "\r\n");
            byte[] ends = Encoding.UTF8.GetBytes("\r\n--" + boundaryText + "--\r\n");//定义最后数据分隔线，即--加上boundary再加上--。   
            // The part after the last '/' is sent as the filename, so "img/a/b.jpg" gives "b.jpg".
            // A path with only backslashes has no '/', so LastIndexOf returns -1 and the whole
            // path is sent.
            int imgPosition = imgPath.LastIndexOf("/");
            string fileName = imgPath.Substring(imgPosition + 1);
            // fileparameter names the form field and defaults to "file".
            StringBuilder sb = new StringBuilder(string.Format("Content-Disposition:form-data;name=\"" + fileparameter + "\";filename=\"{0}\"\r\nContent-Type:application/octet-stream\r\n\r\n", fileName));//其他类型img/pjpeg img/jpeg   
            byte[] feedbackHead = Encoding.UTF8.GetBytes(sb.ToString());
            FileStream imgStream = new FileStream(imgPath, FileMode.Open, FileAccess.Read);
            byte[] imgContent = new byte[imgStream.Length];
            imgStream.Read(imgContent, 0, imgContent.Length);
            imgStream.Close();
            Stream postStream = request.GetRequestStream();
            postStream.Write(bourder, 0, bourder.Length);
            postStream.Write(feedbackHead, 0, feedbackHead.Length);
            postStream.Write(imgContent, 0, imgContent.Length);
            postStream.Write(ends, 0, ends.Length);
            postStream.Close();
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            using (Stream myResponseStream = response.GetResponseStream())
            using (StreamReader sreamReader = new StreamReader(myResponseStream, Encoding.UTF8))
            {
                string retrunStr = sreamReader.ReadToEnd();
                return retrunStr;
            }
        }
        #endregion

        #region 获取文件的Base64字符串
        /// <summary>
        /// 获取文件的Base64字符串
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetFileBase64String(string fileName)
        {
            // A missing file throws before any conversion starts. A conversion error below is
            // wrapped with the original as the inner exception.
            if (!new FileInfo(fileName).Exists)
            {
                throw new Exception(fileName + "不存在");
            }
            string base64Str = null;
            try
            {
                // Shrinks the image in up to three steps until the bytes fit 524288 (512 KiB):
                // first at 1024x1024 with bicubic, then at the same size with low interpolation,
                // then at 512x512 with low interpolation. If the last step is still too large, it
                // is returned anyway.
                var imageBytes = ImageConvertUtil.ConvertImage(fileName, new System.Drawing.Size(1024, 1024), System.Drawing.Drawing2D.InterpolationMode.Bicubic);
                if (imageBytes.Length > 524288)
                {
                    imageBytes = ImageConvertUtil.ConvertImage(fileName, new System.Drawing.Size(1024, 1024), System.Drawing.Drawing2D.InterpolationMode.Low);
                }
                if (imageBytes.Length > 524288)
                {
                    imageBytes = ImageConvertUtil.ConvertImage(fileName, new System.Drawing.Size(512, 512), System.Drawing.Drawing2D.InterpolationMode.Low);
                }
                // Logs the final byte count before Base64 encoding, which adds about a third.
                Logger.GetRoot().Info(string.Format("图片文件{0},图片大小:{1}", fileName, imageBytes.Length));
                base64Str = Convert.ToBase64String(imageBytes);
                return base64Str;
            }
            catch (System.Exception exp)
            {
                throw new Exception("转换图片大小", exp);
            }
        }
        #endregion

    }
}
