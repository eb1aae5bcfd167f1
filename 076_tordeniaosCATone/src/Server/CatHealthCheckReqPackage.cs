/*
 * Heartbeat check request package, command type 0x1002, that converts between a fixed-layout byte
 * body and its properties. SetBody reads the fields in a set order and width, and PackBody writes
 * them back in that same order, so the two must change together or the other side will misread
 * every later field. Create fills a new package with a sequence number, the configured address and
 * interval and the current time, leaving the text fields empty. ToXml renders only the header
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System.Runtime.Serialization;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 心跳检查请求包
    /// </summary>
    public partial class CatHealthCheckReqPackage : ClientReqPackage
    {
        #region 消息格式类型定义
        /// <summary>
        /// 数据类型
        /// </summary>
        public const int PACKAGE_TYPE = 0x1002;

#endregion
#region 消息体定义
        #endregion
        /// <summary>
        /// 获取消息包名称
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "心跳检查请求";
        }

        /// <summary>
        /// 从服务端接收到的IP透传包中的消息体解析出车场心跳检查请求包
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body)
        {
            // Layout read here: ParkID 4, CurrentTime 14, CurrentCheckInterval 4, SoftNo 8,
            // SoftVersion 16, TariffNo 8, CalendarNo 6, ParkAvailable 4, so the required part
            // spans 64 bytes.
            int offset = 0;
            this.ParkID = ExternalBitConverter.ToInt32(body, offset); offset += 4;
            this.CurrentTime = ExternalBitConverter.ToString(body, offset, 14); offset += 14;
            this.CurrentCheckInterval = ExternalBitConverter.ToInt32(body, offset); offset += 4;
            this.SoftNo = ExternalBitConverter.ToString(body, offset, 8); offset += 8;
            this.SoftVersion = ExternalBitConverter.ToString(body, offset, 16); offset += 16;
            this.TariffNo = ExternalBitConverter.ToString(body, offset, 8); offset += 8;
            this.CalendarNo = ExternalBitConverter.ToString(body, offset, 6); offset += 6;
            this.ParkAvailable = ExternalBitConverter.ToInt32(body, offset); offset += 4;
            // A 64-byte body stops here and leaves FreeLeaveMinutes untouched; a longer body also
            // reads it from offset 64 onward.
            if (offset < body.Length)// 兼容不带免费离开时长字段的老消息
            {
                this.FreeLeaveMinutes = ExternalBitConverter.ToInt32(body, offset); offset += 4;
            }
        }

        /// <summary>
        /// 序列化消息包的消息体
        /// </summary>
        /// <returns></returns>
        protected override byte[] PackBody()
        {
            // FreeLeaveMinutes is always appended, so the body carries the optional trailing field
            // that SetBody reads only when it is present.
            List<byte> listBody = new List<byte>();
            listBody.AddRange(ExternalBitConverter.GetBytes(this.ParkID));
            listBody.AddRange(ExternalBitConverter.GetBytes(this.CurrentTime, 14));
            listBody.AddRange(ExternalBitConverter.GetBytes(this.CurrentCheckInterval));
            listBody.AddRange(ExternalBitConverter.GetBytes(this.SoftNo, 8));
            listBody.AddRange(ExternalBitConverter.GetBytes(this.SoftVersion, 16));
            listBody.AddRange(ExternalBitConverter.GetBytes(this.TariffNo, 8));
            listBody.AddRange(ExternalBitConverter.GetBytes(this.CalendarNo, 6));
            listBody.AddRange(ExternalBitConverter.GetBytes(this.ParkAvailable));
            listBody.AddRange(ExternalBitConverter.GetBytes(this.FreeLeaveMinutes));
            return listBody.ToArray();
        }

        /// <summary>
        /// 创建一个新对象
        /// </summary>
        /// <returns></returns>
        public static tordenia.os.Communicator.Packages.Package Create()
        {
            // FreeLeaveMinutes is not set here, so it keeps whatever value the new object starts
            // with.
            var package = new CatHealthCheckReqPackage()
            {
                Version = PackageUtil.NewSeqNo(),
                CommandID = PACKAGE_TYPE,
                ParkID = ServerConfig.ToAddr,
                CurrentCheckInterval = ServerConfig.HealthCheckInterval,
                SoftNo = string.Empty,
                SoftVersion = string.Empty,
                TariffNo = string.Empty,
                CalendarNo = string.Empty,
                ParkAvailable = 0,
                CurrentTime = DateUtil.GetCurrentLongTime()
            };

            return package;
        }

        /// <summary>
        /// Despite its name, builds plain "name = value" lines for the four header fields,
        /// separated by CRLF with none after the last; body fields are left out.
        /// </summary>
        public override string ToXml()
        {
            string xml = string.Empty;
            xml += (string.Format("{0}: \r\n", "Head"));
            xml += (string.Format("{0} = {1}\r\n", "Version", this.Version));
            xml += (string.Format("{0} = {1}\r\n", "Length", this.Length));
            xml += (string.Format("{0} = {1}\r\n", "Status", this.Status));
            xml += (string.Format("{0} = {1}", "CommandID", this.CommandID));
            return xml;
        }
    }
}
