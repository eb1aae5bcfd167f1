/*
 * Handles alarm status packets uploaded by a channel controller: each packet is logged and then
 * saved as a monitor notice for the sending address. A failure to save is logged and is not passed
 * on.
 */
using System;
using NORLALIX.Packages;
using TordeNia.CardSystem.Server.Communicate;
using NORLALIX.Util;
using NORLALIX.BLL;
using NORLALIX.Entity;
using TordeNia.CardSystem.Server.Packages;

namespace NORLALIX.Business.Monitor
{
    /// <summary>
    /// 报警状态上传处理。由控制机主动上传报警状态信息。若出现报警的情况，系统可据此进行报警信息的处理。
    /// </summary>
    public class WarningStatusUploadProcess : IPackageProcess
    {
        /// <summary>
        /// 与控制机的通信组件对象
        /// </summary>
        private ICommunicate _comm;

        public bool EnableTemperatureCheck { get; set; }

        public WarningStatusUploadProcess(ICommunicate comm)
        {
            _comm = comm;
        }

        /// <summary>
        /// package must be an X32C7ReqPackage, because the cast result is used without a null check
        /// before the try. The value 1 and the notice text are fixed, and WarningStatus appears
        /// only in the log lines.
        /// </summary>
        public void Process(Package package)
        {
            X32C7ReqPackage reqPackage = package as X32C7ReqPackage;

            Logger.GetRoot().Debug(string.Format("接收到来自[{0}]的上传报警状态:{1}", reqPackage.SrcAddr, reqPackage.WarningStatus));
            try
            {
                NORLALIX.BLL.Pub_MonNotice.Instance().Add((int)reqPackage.SrcAddr, 1, "通道报警中。");
                Logger.GetRoot().Debug(string.Format("已成功保存接收到来自[{0}]的上传报警状态:{1}!", reqPackage.SrcAddr, reqPackage.WarningStatus));
            }
            catch (Exception e)
            {
                Logger.GetRoot().Error(string.Format("保存接收到来自[{0}]的上传报警状态（{1}）时出现错误：", reqPackage.SrcAddr, reqPackage.WarningStatus), e);
            }
        }
    }
}
