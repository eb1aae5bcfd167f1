/*
 * Represents one charge system status report packet, command 0x84, carrying a work status and a
 * warning status. Create fills the header with a new sequence number and sets the body to normal
 * with no warnings. PackBody and SetBody write and read the same 3-byte body layout. ToXml renders
 * the header, body and footer as readable text.
 */
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Communicator.Packages;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace tordenia.os.Pub.Sync.HstSystem
{
    /// <summary>
    /// ETC收费系统状态上报
    /// </summary>
    [DataContract]
    public class HstChargeSysStatusModel : ClientReqPackage
    {
        /// <summary>
        /// 包协议命令类型
        /// </summary>
        public const int PACKAGE_TYPE = 0x84;

        /// <summary>
        /// AutoId has no DataMember attribute, so the DataContract serializer leaves it out, and it
        /// is not part of the packet body either.
        /// </summary>
        private int autoId;
        public int AutoId
        {
            get { return autoId; }
            set { autoId = value; }
        }

        private int workStatus;
        /// <summary>
        /// 设备工作状态
        ///-1：设备状态不详
        /// 1：设备正常（默认值）
        /// 2：设备异常
        /// 3：设备故障
        /// </summary>
        [DataMember(Name = "WorkStatus")]
        public int WorkStatus
        {
            get { return workStatus; }
            set { workStatus = value; }
        }

        private int warningStatus;
        /// <summary>
        /// 告警状态
        /// 0x00000000：无告警；0xFFFFFFFF：告警状态不详
        /// 0x00000001：温度或湿度告警
        /// 0x00000002：电源异常
        /// 0x00000004：光网设备异常
        /// 0x00000008：交换机异常
        /// 0x00000010：电源控制器异常
        /// 0x00000020：UPS 异常
        /// 0x00000040：车道计算机异常
        /// 0x00000080：发栏车牌识别设备异常
        /// 0x00000100：收栏车牌识别设备异常
        /// 0x00000200：收款亭内通设备异常
        /// 0x00000400：中心公安对接设备异常
        /// 0x00000800：中心服务器异常
        /// 0x00001000：中心公安对接设备异常
        /// 0x00002000：上传文件异常
        /// 0x00004000：大门异常
        /// 0x00008000：供电系统电池故障
        /// 0x00010000：蓄电池失效
        /// 0x00020000：供电系统电池放电
        /// 0x00040000：供电系统交流供电异常
        /// 0x00080000：供电系统直流供电异常
        /// 0x00100000：数据中心服务器离线
        /// 0x00200000：缴款超时
        /// 0x00400000：出口超时相关告警
        /// 0x20000000：通信异常
        /// </summary>
        [DataMember(Name = "WarningStatus")]
        public int WarningStatus
        {
            get { return warningStatus; }
            set { warningStatus = value; }
        }

        /// <summary>
        /// The new sequence number from PackageUtil is stored in Version, and CommandID is set to
        /// PACKAGE_TYPE so the packet is recognised as this type.
        /// </summary>
        public static Package Create()
        {
            return new HstChargeSysStatusModel()
            {
                Version = PackageUtil.NewSeqNo(),
                Status = PackageConfig.SuccessFlag,
                CommandID = PACKAGE_TYPE,
                WorkStatus = 1,//-1：设备状态不详1：设备正常（默认值）2：设备异常3：设备故障
                WarningStatus = 0,//0x00000000：无告警；0xFFFFFFFF：告警状态不详.....
            };
        }

        /// <summary>
        /// 获取包名称
        /// </summary>
        /// <returns>包名称</returns>
        public override string GetPackageName()
        {
            return "电子收费系统状态上报请求";
        }

        /// <summary>
        /// 设置消息体。
        /// </summary>
        /// <param name="body">消息体</param>
        public override void SetBody(byte[] body)
        {
            // The body must hold at least 3 bytes. Byte 0 becomes WorkStatus in the range 0 to
            // 255, and bytes 1 and 2 become WarningStatus through ExternalBitConverter.
            int index = 0;

            this.WorkStatus = body[index];
            index += 1;

            // index is advanced past the 2 bytes just read, so any field added later has to be
            // read from index 3.
            this.WarningStatus = ExternalBitConverter.ToInt16(body, index);
            index += 2;
        }

        /// <summary>
        /// 封包包体数据
        /// </summary>
        /// <returns>返回包体数据</returns>
        protected override byte[] PackBody()
        {
            // Writes the same layout that SetBody reads: one byte of WorkStatus, then
            // WarningStatus cast to short and written as 2 bytes. Changing the order or the widths
            // here requires the same change in SetBody.
            List<byte> list = new List<byte>();

            list.Add((byte)this.WorkStatus);

            list.AddRange(ExternalBitConverter.GetBytes((short)this.WarningStatus));

            return list.ToArray();
        }

        /// <summary>
        /// 将包内容转换为字符串
        /// </summary>
        /// <returns></returns>
        public override string ToXml()
        {
            // Builds plain text lines of the form "name = value", each ending in CRLF and grouped
            // under Head, Body and Footer. Only WorkStatus and WarningStatus appear from the body.
            string output = string.Empty;

            #region 头部

            output += string.Format("{0}: \r\n", "Head");
            output += string.Format("{0} = {1}\r\n", "Start", this.Start);
            output += string.Format("{0} = {1}\r\n", "FromAddr", this.FromAddr);
            output += string.Format("{0} = {1}\r\n", "ToAddr", this.ToAddr);
            output += string.Format("{0} = {1}\r\n", "Version", this.Version);
            output += string.Format("{0} = {1}\r\n", "Length", this.Length);
            output += string.Format("{0} = {1}\r\n", "Status", this.Status);
            output += string.Format("{0} = {1}\r\n", "CommandID", this.CommandID);


            #endregion

            #region 内容体

            output += string.Format("{0}: \r\n", "Body");

            output += string.Format("{0} = {1}\r\n", "WorkStatus", WorkStatus);
            output += string.Format("{0} = {1}\r\n", "WarningStatus", WarningStatus);

            #endregion

            #region 尾部

            output += string.Format("{0}: \r\n", "Footer");
            output += string.Format("{0} = {1}\r\n", "Validation", this.Validation);
            output += string.Format("{0} = {1}\r\n", "End", this.End);

            #endregion

            return output;
        }
    }
}
