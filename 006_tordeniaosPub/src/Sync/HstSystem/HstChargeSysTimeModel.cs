/*
 * Carries a corrected clock time between peers. The body is only RevisedTime, written by PackBody
 * and read back by SetBody through ExternalBitConverter. When Response handles a received package,
 * it sets the local system clock to RevisedTime and then waits a configured interval while the
 * connection stays open. It then sends a new package, built by Create, that holds the current
 * time.
 */
using tordenia.os.Communicator.Communicate;
using tordenia.os.Communicator.Packages;
using static tordenia.os.Communicator.ServerConfig;
using tordenia.os.Pub.Dept;
using tordenia.os.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace tordenia.os.Pub.Sync.HstSystem
{
    /// <summary>
    /// 补收管理服务器系统时间校核请求(报文下行)
    /// </summary>
    [DataContract]
    public class HstChargeSysTimeModel : ServerReqPackage
    {
        public const int PACKAGE_TYPE = 0x05;
        /// <summary>
        /// 0x85 is PACKAGE_TYPE 0x05 with the high bit set; Create uses it as the CommandID of
        /// outgoing packages.
        /// </summary>
        public const int CLIENT_RES_PACKAGE_TYPE = 0x85;

        private int autoId;

        /// <summary>
        /// A plain field-backed property with no DataMember; it is not part of the body or the text
        /// dump.
        /// </summary>
        public int AutoId
        {
            get { return autoId; }
            set { autoId = value; }
        }

        /// <summary>
        /// 校准时间
        /// </summary>
        [DataMember(Name = "RevisedTime")]
        public DateTime RevisedTime
        {
            get;
            set;
        }

        public static Package Create()
        {
            // Each call takes a fresh sequence number for Version and captures DateTime.Now at
            // creation, not at send time.
            Package package = new HstChargeSysTimeModel
            {
                Version = (PackageUtil.NewSeqNo()),
                Status = (PackageConfig.SuccessFlag),
                CommandID = (CLIENT_RES_PACKAGE_TYPE),
                RevisedTime = DateTime.Now
            };
            return package;
        }

        public override string GetPackageName()
        {
            return "系统时间校核上报请求";
        }

        public override void SetBody(byte[] body)
        {
            int startIndex = 0;

            RevisedTime = ExternalBitConverter.ToDateTime(body, startIndex);
            // The offset advances by the 6 bytes the time value occupies; nothing further is read.
            startIndex += 6;
        }

        protected override byte[] PackBody()
        {
            List<byte> list = new List<byte>();

            list.AddRange(ExternalBitConverter.GetBytes(RevisedTime));

            return list.ToArray();
        }

        public override void Response(ClientCommunicator clientCommunicator)
        {
            var logger = tordenia.os.Util.Logger.GetRoot();
            // A failure to set the clock is only logged; the wait and the next send still happen.
            if (DateUtil.SetSystemTime(RevisedTime))
            {
                logger.Info(string.Format("已成功校准系统时间【{0}】......", DateUtil.Format(RevisedTime)));
            }
            else
            {
                logger.Error(string.Format("无法校准系统时间【{0}】......", DateUtil.Format(RevisedTime)));
            }

            #region 等待发送系统时间
            // The setting is in seconds, so 30 gives 30000 ms, slept in 150 steps of 200 ms. A
            // missing or non-numeric setting makes int.Parse throw before anything is sent, and 0
            // or a negative value skips the wait.
            int revisedIntervalMilliSecond = int.Parse(Config.Get("hst.sys.time.revise.interval")) * 1000;
            // Sleeping in 200 ms slices lets the loop notice a closed connection within about 200
            // ms instead of after the whole interval.
            while (clientCommunicator.Status == CommunicatorStatus.Open && revisedIntervalMilliSecond > 0)
            {
                System.Threading.Thread.Sleep(200);

                revisedIntervalMilliSecond -= 200;
            }

            if (clientCommunicator.Status != CommunicatorStatus.Open)
            {
                return;
            }
            #endregion

            logger.Info("正在发送系统时间......");
            var package = HstChargeSysTimeModel.Create();

            clientCommunicator.Send(package);

            // Logs the received package's Version, not the sequence number of the package just
            // sent.
            logger.Info(string.Format("报文[{0}, {1}]的应答结束。", Version, GetPackageName()));
        }

        public override string ToXml()
        {
            string The_Xml = string.Empty;

            #region 包头
            The_Xml += string.Format("{0}: \r\n", "Head");
            The_Xml += string.Format("{0} = {1}\r\n", "Start", Start);
            The_Xml += string.Format("{0} = {1}\r\n", "FromAddr", FromAddr);
            The_Xml += string.Format("{0} = {1}\r\n", "ToAddr", ToAddr);
            The_Xml += string.Format("{0} = {1}\r\n", "Version", Version);
            The_Xml += string.Format("{0} = {1}\r\n", "Length", Length);
            The_Xml += string.Format("{0} = {1}\r\n", "Status", Status);
            The_Xml += string.Format("{0} = {1}\r\n", "CommandID", CommandID);
            #endregion

            #region 包体
            The_Xml += string.Format("{0}: \r\n", "Body");
            The_Xml += string.Format("{0} = {1}\r\n", "RevisedTime", DateUtil.Format(RevisedTime));
            #endregion

            #region 包尾
            The_Xml += string.Format("{0}: \r\n", "Footer");
            The_Xml += string.Format("{0} = {1}\r\n", "Validation", Validation);
            The_Xml += string.Format("{0} = {1}\r\n", "End", End);
            #endregion

            return The_Xml;
        }

    }
}
