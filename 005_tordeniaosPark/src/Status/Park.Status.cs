/*
 * Handles an alarm-sync request whose body carries a start time in ObjectID. Create builds an
 * outgoing request stamped with the current time, and SetBody and PackBody move ObjectID between
 * the body bytes and the property. On receipt, Response parses the start time and asks
 * DeviceStatusService for alarm packages and ParkLotStatusService for parking-lot status history
 * after it. It sends each non-empty list and then sends an AlarmSyncEndResPackage. ToXml renders
 * the header and body fields as text for logging.
 */
using System;
using System.Collections.Generic;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using tordenia.os.Park.BerthStatus;
using tordenia.os.Park.DeviceStatus;
using tordenia.os.Util;

namespace tordenia.os.Park.Status
{
    #region 告警同步请求
    /// <summary>
    /// 告警同步请求
    /// </summary>
    public class AlarmSyncReqPackage : ServerReqPackage
    {
        #region Package
        /// <summary>
        /// 报文类型。
        /// </summary>
        public const int PACKAGE_TYPE = 0x00F10003;
        public override string GetPackageName() { return "告警同步请求"; }

        /// <summary>
        /// Takes the start time for ObjectID from the first 19 bytes of the body.
        /// </summary>
        public override void SetBody(byte[] body)
        {
            int pos = 0;

            // 同步起始时间
            this.ObjectID = ExternalBitConverter.ToString(body, pos, 19);
            pos += 36;
        }
        #endregion

        protected override byte[] PackBody()
        {
            List<byte> bytes = new List<byte>();

            // ObjectID
            bytes.AddRange(ExternalBitConverter.GetBytes(this.ObjectID, 36, 36));

            return bytes.ToArray();
        }

        public static Package Create()
        {
            // Version is a new sequence number from PackageUtil, and ObjectID holds the current
            // time formatted by DateUtil.
            AlarmSyncReqPackage package = new AlarmSyncReqPackage()
            {
                Version = PackageUtil.NewSeqNo(),
                Status = 1,
                CommandID = PACKAGE_TYPE,
                ObjectID = DateUtil.Format(DateTime.Now),
            };

            return package;
        }

        public override void Response(ClientCommunicator clientCommunicator)
        {
            DateTime timeStart;

            try
            {
                // Trim strips the padding from the fixed-width field before parsing. A bad time
                // aborts the reply with BodyFieldError, and no end package is sent.
                timeStart = DateUtil.FromLong(this.ObjectID.Trim());
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("无法解析[{0}]同步起始时间。", ex);

                throw new PackageException(PackageStatus.BodyFieldError);
            }

            // 告警
            Logger.GetRoot().Info("正在获取设备告警同步记录......");

            List<Package> list = null;

            try
            {
                // A failure here is only logged. The list stays null, nothing is sent for alarms,
                // and the lot-status step and the end package still follow.
                DeviceStatusService by = ObjectFactory.GetService<DeviceStatusService>();
                list = by.GetTroubleListAfter(timeStart);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取设备告警同步记录时发生错误。", ex);
            }

            if (list != null && list.Count > 0)
            {
                Logger.GetRoot().Info(string.Format("正在发送设备告警同步记录......[{0}]", list.Count));

                // 发送应答信息
                clientCommunicator.Send(list);
            }

            // 车位状态
            Logger.GetRoot().Info("正在获取车位状态同步记录......");

            // The list is reset so that a failed lot-status lookup does not resend the alarm
            // records fetched above.
            list = null;

            try
            {
                ParkLotStatusService lotService = ObjectFactory.GetService<ParkLotStatusService>();
                list = lotService.GetStatusHistoryAfter(timeStart);
            }
            catch (Exception ex)
            {
                Logger.GetRoot().Error("获取车位状态同步记录时发生错误。", ex);
            }

            if (list != null && list.Count > 0)
            {
                Logger.GetRoot().Info(string.Format("正在发送车位状态同步记录......[{0}]", list.Count));

                // 发送应答信息
                clientCommunicator.Send(list);
            }

            // 发送结束报文。
            Package endPackage = AlarmSyncEndResPackage.Create();

            // Sent after both steps, even when both lists were empty or failed, so the reply
            // always ends with this package.
            clientCommunicator.Send(endPackage);

            Logger.GetRoot().Info(string.Format("报文[{0}, {1}]的应答结束。", this.Version, this.GetPackageName()));
        }

        public override string ToXml()
        {
            // Produces plain "name = value" lines under Head and Body labels, not XML markup.
            string xml = string.Empty;

            xml += string.Format("{0}: \r\n", "Head");

            xml += string.Format("{0} = {1}\r\n", "Version", this.Version);
            xml += string.Format("{0} = {1}\r\n", "Length", this.Length);
            xml += string.Format("{0} = {1}\r\n", "Status", this.Status);
            xml += string.Format("{0} = {1}\r\n", "CommandID", this.CommandID);

            xml += string.Format("{0}: \r\n", "Body");
            xml += string.Format("{0} = {1}\r\n", "ObjectID", this.ObjectID);

            return xml;
        }
    }
    #endregion
}
