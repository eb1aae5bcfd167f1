/*
 * Builds the JSON body of the authentication reply sent back to a SYVENEX client. The caller sets
 * Code, Message and MsgId. PackBody copies them into a private head object stamped with the
 * current server time, and PackData serializes it to UTF-8. PackData also keeps the text in
 * SendStr so that ToXml can log what was sent. If building the head throws, a Failed reply with a
 * fixed description is packed instead.
 */
using tordenia.os.Util;
using Newtonsoft.Json;
using System;
using System.Text;

namespace tordenia.os.Custom.SYVENEX
{
    public class SYVENEXAuthenticationResPackage : SYVENEXAuthenticationReqPackage
    {
        public string Code { get; set; }
        public string Message { get; set; }
        private string SendStr { get; set; }
        public string MsgId { get; set; }
        private SYVENEXAuthenticationResPackageData ResData { get; set; }

        protected override byte[] PackBody()
        {
            byte[] s = null;
            ResData = new SYVENEXAuthenticationResPackageData();
            try
            {
                // A blank Code packs no body, and PackBody then returns null.
                if(!string.IsNullOrWhiteSpace(this.Code))
                {
                    ResData.head = new SYVENEXAuthenticationResPackageHead();                    
                    ResData.head.msgId = this.MsgId;
                    ResData.head.code = this.Code;
                    ResData.head.describle = this.Message;
                    ResData.head.serverDate = DateUtil.GetTimestampFromLocal(DateTime.Now).ToString();
                    s = PackData(ResData);
                }
            }
            catch (Exception ex)
            {
                ResData.head = new SYVENEXAuthenticationResPackageHead();
                ResData.head.msgId = MsgId;
                ResData.head.code = SYVENEXServerResCode.Failed;
                ResData.head.describle = "应答身份验证接口应答报文时接口程序出错";
                s = PackData(ResData);
                Logger.GetRoot().Info(string.Format("应答身份验证接口应答报文时出错:......[{0}]", ex.Message));
            }

            return s;
        }
        private byte[] PackData(SYVENEXAuthenticationResPackageData model)
        {
            //使用json库序列化为json对象
            var s = JsonConvert.SerializeObject(model);
            // Strips any leading '[' and trailing ']', so a value serialized as a JSON array would
            // go out as its bare elements; this object serializes starting with '{', so its text
            // is unchanged.
            var ss = s.TrimStart('[').TrimEnd(']');
            // Kept so ToXml logs exactly the text that was encoded; it stays null until a body has
            // been packed.
            SendStr = ss;
            return Encoding.UTF8.GetBytes(ss);
        }
        public override string GetPackageName()
        {
            return "身份验证接口应答报文";
        }
        public override string ToXml()
        {
            string xml = string.Empty;
            xml += string.Format("{0}: \r\n", GetPackageName());
            // ResData.head is null when Code was empty or before a body was packed; the Id is then
            // left empty.
            xml += string.Format("{0} = {1}\r\n", "应答消息Id:", ResData?.head?.msgId);
            xml += string.Format("{0} = {1}\r\n", "应答内容:", SendStr);
            xml += string.Format("{0} = {1}\r\n", "应答时间:", DateTime.Now);

            return xml;
        }
        private class SYVENEXAuthenticationResPackageData
        {
            public SYVENEXAuthenticationResPackageHead head { get; set; }
            /// <summary>
            /// Never assigned here, so Json.NET's default settings write it as "data":null.
            /// </summary>
            public SYVENEXAuthenticationResPackageHeadData data { get; set; }
        }
        private class SYVENEXAuthenticationResPackageHead
        {
            public string msgId { get; set; }
            public string serverDate { get; set; }
            public string code { get; set; }
            public string describle { get; set; }
        }
        private class SYVENEXAuthenticationResPackageHeadData
        {
            public string token { get; set; }//服务端生成的身份令牌
        }
    }
}
