/*
 * Helpers for the platform link: a blocking JSON POST, two builders that pad a record id or
 * transaction number out to a parking id's length, a card-status mapper, and UploadData, which
 * wraps the POST. UploadData uses HttpPost for transport and ObjectFactory for JSON, logs
 * failures, and hands back a BravotraResult with code 500 in place of the exceptions it catches.
 */
using tordenia.os.Util;
using System;
using System.Text;
using System.Net;
using System.IO;

namespace tordenia.os.Custom.Bravotra
{
    public class BravotraUtil
    {
        public static HttpWebResponse HttpPost(string url, string content)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/json";
            // HttpWebRequest.Timeout is in milliseconds, so GetRequestStream and GetResponse each
            // wait at most 3 s.
            request.Timeout = 3000;

            //初始化请求
            byte[] requestContent = Encoding.UTF8.GetBytes(content);
            // The length is the UTF-8 byte count, not content.Length; a two-character Chinese
            // value is 6 bytes.
            request.ContentLength = requestContent.Length;
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(requestContent, 0, requestContent.Length);
                stream.Close();
            }

            // GetResponse throws WebException for error statuses; the returned response stays open
            // and belongs to the caller.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();

            return response;
        }

        /// <summary>
        /// 根据业务服务器记录的Id，获取平台通行记录GUID
        /// </summary>
        /// <param name="parkid">社区编号</param>
        /// <param name="id">记录ID</param>
        /// <returns></returns>
        public static string GetGuidById(string parkid, long id)
        {
            if (string.IsNullOrEmpty(parkid))
                return string.Empty;

            // Example: parkid "ABC12345", id 42 gives suffix 2 and guid "42" + "C12345" =
            // "42C12345", the same length as parkid. A negative id counts its minus sign.
            int suffix = id.ToString().Length;

            if (suffix >= parkid.Length)
                return id.ToString();

            string guid = id.ToString() + parkid.Substring(suffix);

            return guid;
        }

        /// <summary>
        /// 根据交易序号，获取平台通行记录GUID
        /// </summary>
        /// <param name="parkid">社区编号</param>
        /// <param name="no">交易序号</param>
        /// <returns></returns>
        public static string GetGuidByNo(string parkid, string no)
        {
            if (string.IsNullOrEmpty(parkid) || string.IsNullOrEmpty(no))
                return string.Empty;

            if (no.Length >= parkid.Length)
                return no;

            int suffix = no.Length;

            // Example: parkid "P000123456", no "7001" gives "7001" + "123456".
            string guid = no + parkid.Substring(suffix);

            return guid;
        }

        /// <summary>
        /// 码牌状态，0：未发行；1：停用中；2：已锁定；3：正常；4：已挂失；5：已解挂；6：已到期；7：激活中；8：解挂中；9：失效中；10：已失效
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static Tuple<int, string> ConvertCardStatus(int status)
        {
            // Several statuses collapse: 3 and 5 both give (1, "正常"), 6 and 9 both give 12, and 10
            // or any unknown value falls to the default (0, "未发行").
            switch (status)
            {
                case 0:
                    return Tuple.Create(0, "未发行");
                case 1:
                    return Tuple.Create(8, "停用中");
                case 2:
                    return Tuple.Create(6, "已锁定");
                case 3:
                    return Tuple.Create(1, "正常");
                case 4:
                    return Tuple.Create(3, "已挂失");
                case 5:
                    return Tuple.Create(1, "正常");//此处软件定义为可用，具体情况看业务逻辑
                case 6:
                    return Tuple.Create(12, "已退卡");
                case 7:
                    return Tuple.Create(10, "激活中");
                case 8:
                    return Tuple.Create(4, "解挂中");
                case 9:
                    return Tuple.Create(12, "已退卡");
                default:
                    return Tuple.Create(0, "未发行");
            }
        }

        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="name"></param>
        /// <param name="url"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public static BravotraResult UploadData(string name, string url, string data)
        {
            string msg = string.Empty;
            BravotraResult entity = null;
            HttpWebResponse response = null;
            try
            {
                response = BravotraUtil.HttpPost(url, data);
            }
            catch (WebException e)
            {
                msg = string.Format("{0}失败", name);
                Logger.GetRoot().Error(msg, e);
                entity = new BravotraResult(500, e.Message);
            }
            catch (Exception e)
            {
                msg = string.Format("{0}失败", name);
                Logger.GetRoot().Error(msg, e);
                entity = new BravotraResult(500, msg);
            }

            try
            {
                // entity is still null only when the POST succeeded, so the body is read and
                // parsed just in that case.
                if (entity == null)
                {
                    string result = HttpHelper.GetResponseString(response);
                    Logger.GetRoot().Debug("返回数据：\r\n" + result);
                    entity = ObjectFactory.JsonDeserialize<BravotraResult>(result);
                }
            }
            catch (Exception e)
            {
                msg = string.Format("无法解析{0}的结果", name);
                Logger.GetRoot().Error(msg, e);
                entity = new BravotraResult(500, msg);
            }
            return entity;
        }
    }
}
