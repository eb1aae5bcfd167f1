/*
 * Builds the JSON reply to a query for a park's remaining space count. The caller sets PackId,
 * MsgId and LeftSpace. PackBody then fills private head and data objects, serializes them with
 * Json.NET into SendStr and returns that text as UTF-8 bytes, and ToXml prints the same text for
 * logging. A reply is built only when PackId equals the configured park id; otherwise PackBody
 * returns null and stores nothing. Any exception, including a null PackId, produces a failure
 * reply with a zero space count instead.
 */
using Newtonsoft.Json;
using System;
using System.Text;
using tordenia.os.Util;

namespace tordenia.os.Custom.SYVENEX
{
    /// <summary>
    /// 查询停车场总车位剩余车位数应答报文
    /// </summary>
    public class SYVENEXPackAvailableResPackage : SYVENEXPackAvailableReqPackage 
    {
        #region 重新定义的成员数据
        /// <summary>
        /// 车场ID，字符串
        /// </summary>
        private string packId;
        public string PackId
        {
            get { return packId; }
            set { packId = value; }
        }

        /// <summary>
        /// 时间戳:unix时间戳，单位毫秒，字符串
        /// </summary>
        private string serverDate;
        public string ServerDate
        {
            get { return serverDate; }
            set { serverDate = value; }
        }
        /// <summary>
        /// 字符串形式的应答报文体
        /// </summary>
        private string sendStr;
        /// <summary>
        /// Set only by PackData, so it holds the text of the last packed reply, or null before one
        /// exists.
        /// </summary>
        private string SendStr
        {
            get { return sendStr; }
            set { sendStr = value; }
        }
        /// <summary>
        /// 剩余车位数（如果返回-3，代表对应的车场没有设置总车位）
        /// </summary>
        private int leftSpace;
        /// <summary>
        /// On success this value is copied into the reply unchanged, negative values included.
        /// </summary>
        public int LeftSpace
        {
            get { return leftSpace; }
            set { leftSpace = value; }
        }
        /// <summary>
        ///  消息ID：唯一的标识请求,字符串
        /// </summary>
        private string msgId;
        public string MsgId
        {
            get { return msgId; }
            set { msgId = value; }
        }
        /// <summary>
        /// 应答报文的数据包主体
        /// </summary>
        private PackAvailableResData responseData;
        /// <summary>
        /// Recreated on every PackBody call, and ToXml reads it afterwards.
        /// </summary>
        private PackAvailableResData ResData
        {
            get { return responseData; }
            set { responseData = value; }
        }
        #endregion

        #region 私有应答包体类定义
        /// <summary>
        /// 应答报文的数据包主体
        /// </summary>
        private class PackAvailableResData
        {
            /// <summary>
            /// 剩余车位信息
            /// </summary>
            private PackAvailableResDatas _data;
            public PackAvailableResDatas data
            {
                get { return _data; }
                set { _data = value; }
            }
            /// <summary>
            /// 报文头信息
            /// </summary>
            private PackAvailableResHead _head;
            public PackAvailableResHead head
            {
                get { return _head; }
                set { _head = value; }
            }
        }
        /// <summary>
        /// 应答报文包数据体定义
        /// </summary>
        private class PackAvailableResDatas
        {
            /// <summary>
            /// 剩余车位数
            /// </summary>
            private int _leftSpace;
            public int leftSpace
            {
                get { return _leftSpace; }
                set { _leftSpace = value; }
            }
        }
        /// <summary>
        /// 应答报文的信息头定义
        /// </summary>
        private class PackAvailableResHead
        {
            /// <summary>
            /// 消息ID：唯一的标识请求,字符串
            /// </summary>
            private string _msgId;
            public string msgId
            {
                get { return _msgId; }
                set { _msgId = value; }
            }
            /// <summary>
            /// 服务器时间
            /// </summary>
            private string _serverDate;
            public string serverDate
            {
                get { return _serverDate; }
                set { _serverDate = value; }
            }
            /// <summary>
            ///  响应代码:响应代码，成功返回success，失败返回error，
            /// </summary>
            private string _code;
            public string code
            {
                get { return _code; }
                set { _code = value; }
            }
            /// <summary>
            ///  1.6.	响应消息:响应消息，成功为空，失败则描述原因
            /// </summary>
            private string _describle;
            public string describle
            {
                get { return _describle; }
                set { _describle = value; }
            }
        }
        #endregion

        protected override byte[] PackBody()
        {
            // Stays null when the query names another park, so the caller then receives no bytes.
            byte[] reqData = null;
            // Created before the try so the catch block can fill it; head and data remain null
            // until set.
            ResData = new PackAvailableResData();
            // If PackId is null, the Equals call on it throws, and the reply becomes the failure
            // reply in the catch.
            try
            {
                //仅应答本车场的查询
                if (PackId.Equals(SYVENEXConfig.ParkId))
                {
                    ResData.head = new PackAvailableResHead();
                    ResData.data = new PackAvailableResDatas();
                    ResData.head.msgId = MsgId;
                    // The success reply always uses the success code, and its describle is an
                    // empty string.
                    ResData.head.code = SYVENEXServerResCode.Success;// 统一为成功
                    ResData.head.describle = "";
                    // The server time is the current local time turned into a timestamp by
                    // DateUtil, written as text.
                    ResData.head.serverDate = DateUtil.GetTimestampFromLocal(DateTime.Now).ToString();
                    ResData.data.leftSpace = LeftSpace;
                    reqData = PackData(ResData);
                }
            }
            catch (Exception ex)
            {
                //这里需要构造应答报文(错误应答)
                ResData.head = new PackAvailableResHead();
                ResData.head.msgId = MsgId;
                ResData.head.code = SYVENEXServerResCode.Failed;
                ResData.head.describle = "应答查询停车场总车位剩余车位数报文时出错";
                ResData.head.serverDate = DateUtil.GetTimestampFromLocal(DateTime.Now).ToString();
                // When the exception comes after data was created, the existing object is reused
                // and only its count is overwritten.
                if (ResData.data == null)
                {
                    ResData.data = new PackAvailableResDatas();
                }
                // A failure reports zero free spaces, not the LeftSpace value.
                ResData.data.leftSpace = 0;
                reqData = PackData(ResData);
                // The error is logged at Info level with only the exception message.
                Logger.GetRoot().Info(string.Format("应答查询停车场总车位剩余车位数报文时出错:......[{0}]", ex.Message));
            }
            return reqData;
        }
        /// <summary>
        /// 将应答数据转换为发送到客户端的字符串
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private byte[] PackData(PackAvailableResData model)
        {
            //将数据序列化为JSON字符串
            string resStr = JsonConvert.SerializeObject(model);
            // Json.NET writes the public properties in declaration order, for example
            // {"data":{"leftSpace":12},"head":{...}}. That text starts with { and ends with }, so
            // neither trim changes it. TrimStart and TrimEnd would strip every leading [ and every
            // trailing ], not just one.
            string temp = resStr.TrimStart('[');
            SendStr = temp.TrimEnd(']');
            // SendStr keeps the same text that is sent, so ToXml can show it.
            return Encoding.UTF8.GetBytes(SendStr);
        }

        public override string GetPackageName()
        {
            return "查询停车场总车位剩余车位数应答报文";
        }

        /// <summary>
        /// Reads ResData.head, which is null after a query for another park or before PackBody
        /// runs; the message id is then left empty.
        /// </summary>
        public override string ToXml()
        {
            string xml = string.Empty;
            xml += string.Format("{0}: \r\n", GetPackageName());
            xml += string.Format("{0} = {1}\r\n", "应答消息Id:", ResData?.head?.msgId);
            // SendStr is null until PackBody has packed a reply, and the content is then printed
            // empty.
            xml += string.Format("{0} = {1}\r\n", "应答内容:", SendStr);
            // The reply time is the moment the log text is formatted, not the moment the reply was
            // packed.
            xml += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);
            return xml;
        }
    }
}
