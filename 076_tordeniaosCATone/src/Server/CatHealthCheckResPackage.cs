/*
 * Heartbeat reply package with a fixed 24-byte body: a 4-byte station number, a 14-character time
 * string, a 4-byte interval and a 2-character order code, in that order. SetBody reads the layout
 * and PackBody writes it, so a change to one field's width or position must be made in both.
 * Create fills a reply from ServerConfig and the current time. ToXml prints only the header fields
 * as plain name = value lines.
 */
using System;
using System.Collections.Generic;
using System.Text;

using tordenia.os.Util;
using tordenia.os.Communicator;
using tordenia.os.Communicator.Packages;

namespace tordenia.os.CATone.Server
{
    /// <summary>
    /// 车安通心跳检查应答包
    /// </summary>
    public class CatHealthCheckResPackage : ServerResPackage
    {
        /// <summary>
        /// 心跳检查应答包类型  32770
        /// </summary>
        public const int PACKAGE_TYPE = 0x8002;

        #region 属性

        /// <summary>
        /// 停车场编号
        /// </summary>
        public int ParkStationNo { get; set; }
        /// <summary>
        /// 当前时间
        /// </summary>
        public string CurrentTime { get; set; }
        /// <summary>
        /// 下次心跳检查间隔
        /// </summary>
        public int CurrentCheckInterval { get; set; }
        /// <summary>
        /// 指令码 - 00：正常
        /// </summary>
        public string Order { get; set; }

        #endregion

        /// <summary>
        /// 获取数据包名称
        /// </summary>
        /// <returns></returns>
        public override string GetPackageName()
        {
            return "心跳检查应答";
        }

        /// <summary>
        /// 设置包体
        /// </summary>
        /// <param name="body"></param>
        public override void SetBody(byte[] body)
        {
            // Offsets run 0, 4, 18 and 22, so body must hold at least 24 bytes.
            int index = 0;
            this.ParkStationNo = ExternalBitConverter.ToInt32(body, index); index += 4;
            this.CurrentTime = ExternalBitConverter.ToString(body, index, 14); index += 14;
            this.CurrentCheckInterval = ExternalBitConverter.ToInt32(body, index); index += 4;
            this.Order = ExternalBitConverter.ToString(body, index, 2); index += 2;
        }

        /// <summary>
        /// 封装包体
        /// </summary>
        /// <returns></returns>
        protected override byte[] PackBody()
        {
            // Field order and widths must match SetBody exactly, or the receiver misreads every
            // field after the mismatch.
            List<byte> body = new List<byte>();
            body.AddRange(ExternalBitConverter.GetBytes(this.ParkStationNo));
            body.AddRange(ExternalBitConverter.GetBytes(this.CurrentTime, 14));
            body.AddRange(ExternalBitConverter.GetBytes(this.CurrentCheckInterval));
            body.AddRange(ExternalBitConverter.GetBytes(this.Order, 2));

            return body.ToArray();
        }

        /// <summary>
        /// 创建应答包
        /// </summary>
        /// <returns></returns>
        public static Package Create()
        {
            // A new sequence number is passed as the version argument, so it ends up in the
            // Version field.
            return Create(PackageUtil.NewSeqNo());
        }

        /// <summary>
        /// 创建应答包
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static Package Create(int version)
        {
            // Status takes the configured success flag and Order is fixed at "00"; ParkStationNo
            // comes from ServerConfig.ToAddr and the interval from
            // ServerConfig.HealthCheckInterval.
            CatHealthCheckResPackage res = new CatHealthCheckResPackage()
            {
                Version = version,
                Status = ServerConfig.PackageConfig.SuccessFlag,
                CommandID = PACKAGE_TYPE,
                ParkStationNo = ServerConfig.ToAddr,
                CurrentTime = DateUtil.GetCurrentLongTime(),
                CurrentCheckInterval = ServerConfig.HealthCheckInterval,
                Order = "00",
            };

            return res;
        }

        /// <summary>
        /// 输出数据包Xml字符串格式
        /// </summary>
        public override string ToXml()
        {
            // Despite the name, returns plain text, not XML: a "Head:" line, then Version, Length,
            // Status and CommandID, with no trailing line break and no body fields.
            string xml = string.Empty;

            xml += string.Format("{0}: \r\n", "Head");
            xml += string.Format("{0} = {1}\r\n", "Version", this.Version);
            xml += string.Format("{0} = {1}\r\n", "Length", this.Length);
            xml += string.Format("{0} = {1}\r\n", "Status", this.Status);
            xml += string.Format("{0} = {1}", "CommandID", this.CommandID);

            return xml;
        }
    }
}
