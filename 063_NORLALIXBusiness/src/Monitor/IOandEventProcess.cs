/*
 * Handles one upload packet in a fixed order: find the sending controller by source address, store
 * the record, queue a notice, and only then reply. All of these steps run inside one try block. A
 * failure at any step therefore skips the later ones, and the controller gets no response. An
 * unknown address ends processing with a warning and also sends no reply.
 */
using System;
using NORLALIX.Packages;
using TordeNia.CardSystem.Server.Communicate;
using NORLALIX.Util;
using NORLALIX.Business.Notify;
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Business.Monitor
{
    /// <summary>
    /// IO事件包(0x3282)处理：控制机主动上传的进出记录或事件记录，按发送地址找到控制机后保存，交通知通道，并回确认帧。
    /// </summary>
    public class IOandEventProcess : IPackageProcess
    {
        /// <summary>
        /// 与控制机的通信组件对象
        /// </summary>
        private ICommunicate _comm;

        public bool EnableTemperatureCheck { get; set; }

        public IOandEventProcess(ICommunicate comm)
        {
            _comm = comm;
        }

        public void Process(Package package)
        {
            // Expects an X3282ReqPackage; for any other type the as-cast gives null, and the
            // logging line that reads it sits outside the try block.
            X3282ReqPackage reqPackage = package as X3282ReqPackage;

            Logger.GetRoot().Debug(string.Format("接收到来自[{0}]的IO事件:{1}", reqPackage.SrcAddr, reqPackage.RecordType));
            try
            {
                var controller = NORLALIX.BLL.Gat2_Controller.Instance().GetModelByAddress(reqPackage.SrcAddr);
                if (controller == null)
                {
                    Logger.GetRoot().Warn(string.Format("地址[{0}]的通道控制机不存在。", reqPackage.SrcAddr));
                    return;
                }

                // Only OfflineRecord goes to the IO record table; every other record type is
                // stored as an event record.
                if (reqPackage.RecordType == OfflineRecordType.OfflineRecord)
                {
                    NORLALIX.BLL.Gat2_IORecord.Instance().Add(NORLALIX.Entity.Gat2_IORecord.From(reqPackage, controller.ControllerNo));
                }
                else
                {
                    NORLALIX.BLL.Gat2_EventRecord.Instance().Add(NORLALIX.Entity.Gat2_EventRecord.From(reqPackage, controller.ControllerNo));
                }

                GateNotifyWork.Enqueue(new NoticePackage<X3282ReqPackage>(controller, reqPackage.RecordType, reqPackage.Time, reqPackage));

                // Only the destination is set here, copied from the request's source address.
                X3282ResPackage resPackage = new X3282ResPackage();
                resPackage.DestAddr = reqPackage.SrcAddr;
                _comm.Send(resPackage);
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("保存来自[{0}]的IO事件时出现错误：", reqPackage.SrcAddr), e);
            }
        }
    }
}
