/*
 * Models the two-byte reply to a data confirmation: a response type byte followed by an error code
 * byte. SetBody and PackBody read and write those bytes in the same order. Create builds an
 * outgoing reply with status 0, and ToXml dumps the header, body and footer fields as labeled text
 * lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using tordenia.os.Communicator.Packages;

namespace tordenia.os.Pub.Sync
{
    /// <summary>
    /// 发送邻居平台记录应答
    /// 应答类型--1字节-0保留 1在线支付应答2冲正应答
    /// 错误代码--1字节
    /// </summary>
    public class HstConfirmDataResPackage : ServerResPackage
    {
        public const int PACKAGE_TYPE = 23;

        public byte ResponseType { get; set; }

        public byte ErrCode { get; set; }

        public override string GetPackageName()
        {
            return "确认数据应答";
        }

        public override void SetBody(byte[] body)
        {
            // The body is read by position, so byte 0 is the response type and byte 1 the error
            // code. A body shorter than two bytes throws IndexOutOfRangeException.
            int index = 0;

            ResponseType = body[index++];//应答类型

            ErrCode = body[index++]; //错误代码
        }

        protected override byte[] PackBody()
        {
            List<byte> list = new List<byte>();
            list.Add(ResponseType);
            list.Add(ErrCode);
            return list.ToArray();
        }

        public static Package Create(int seqNo, byte responseType, byte errCode)
        {
            // The caller's seqNo is stored as the package Version, Status is fixed at 0 and
            // CommandID at 23.
            return new HstConfirmDataResPackage
            {
                Version = seqNo,
                Status = 0,
                CommandID = PACKAGE_TYPE,
                ResponseType = responseType,
                ErrCode = errCode
            };
        }

        public override string ToXml()
        {
            // Output is plain "name = value" lines with CRLF breaks under Head, Body and Footer
            // labels, not XML markup.
            string text = string.Empty;

            //包头
            text += string.Format("{0}: \r\n", "Head");
            text += string.Format("{0} = {1}\r\n", "Start", Start);
            text += string.Format("{0} = {1}\r\n", "FromAddr", FromAddr);
            text += string.Format("{0} = {1}\r\n", "ToAddr", ToAddr);
            text += string.Format("{0} = {1}\r\n", "Version", Version);
            text += string.Format("{0} = {1}\r\n", "Length", Length);
            text += string.Format("{0} = {1}\r\n", "Status", Status);
            text += string.Format("{0} = {1}\r\n", "CommandID", CommandID);
            //包体
            text += string.Format("{0}: \r\n", "Body");
            text += string.Format("{0} = {1}\r\n", "ResponseType", ResponseType);
            text += string.Format("{0} = {1}\r\n", "ErrCode", ErrCode);

            //包尾
            text += string.Format("{0}: \r\n", "Footer");
            text += string.Format("{0} = {1}\r\n", "Validation", Validation);
            text += string.Format("{0} = {1}\r\n", "End", End);

            return text;
        }
    }
}
