/*
 * Uploads gate entry and exit records, each with its image, to the PYun service through event
 * handlers on the base sync communicator. Each handler casts the request to its record model and
 * checks that the record's image path is set and names an existing file. Only then does it build a
 * request and send it with the configured app secret. Otherwise it answers with code 300 and logs
 * a warning naming the record's BizSn.
 */
using tordenia.os.Communicator;
using tordenia.os.Communicator.Communicate;
using tordenia.os.Custom.PYun;
using tordenia.os.Pub.Sync;
using tordenia.os.Pub.Sync.HstParkEnter;
using tordenia.os.Pub.Sync.HstParkLeave;
using tordenia.os.Util;
using System.IO;

namespace tordenia.WSConsole
{
    /// <summary>
    /// 道闸照片
    /// </summary>
    public class ClientCommunicatorPYun:ClientSyncCommunicator
    {
        public ClientCommunicatorPYun(string ip, int port)
            : base(ip, port)
        { }

        protected override void InitHandler()
        {
            // The upload intervals come from PYunConfig; the handlers are attached with +=, so
            // each call of InitHandler adds one more subscription.
            UploadParkingEnterInterval = PYunConfig.UploadParkInInterval;
            UploadParkingLeaveInterval = PYunConfig.UploadParkOutInterval;

            UploadCarInDataHandler += UploadParkIn; // 上传入场数据
            UploadCarOutDataHandler += UploadParkingLeave; // 上传出场数据
        }

        /// <summary>
        /// 上传道闸入场数据
        /// </summary>
        protected void UploadParkIn(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // The cast throws InvalidCastException if the request is not an entry record.
            var data = (HstParkEnterModel)e.Request;

            // 判断入场记录相关图片是否存在
            if (string.IsNullOrEmpty(data.HZfile))
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}入场图片为空不上传", data.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }

            // A set path is not enough: a path whose file does not exist also gets code 300, so
            // the service is only called when the image is on disk.
            if (!System.IO.File.Exists(data.HZfile))
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}入场图片不存在不上传", data.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }

            var service = ObjectFactory.GetService<PYunService>();
            // The service reply goes through ClientSyncCommunicatorResponse.From, so the caller
            // gets the same response type in every outcome.
            e.Response = ClientSyncCommunicatorResponse.From(service.UploadParkIn(PYunConfig.AppSecret, PYunParkEnterRequest.From(data)));
        }

        /// <summary>
        /// 上传停车出场数据
        /// </summary>
        protected void UploadParkingLeave(object sender, ClientSyncCommunicatorEventArgs e)
        {
            // Same checks and code 300 as UploadParkIn, but for exit records; the upload goes
            // through UploadParkOut with a leave request.
            var data = (HstParkLeaveModel)e.Request;

            // 判断出场记录相关图片是否存在
            if (string.IsNullOrEmpty(data.HZfile))
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}出场图片为空不上传", data.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }

            if (!System.IO.File.Exists(data.HZfile))
            {
                e.Response = new ClientSyncCommunicatorResponse(300, string.Format("{0}出场图片不存在不上传", data.BizSn));
                Logger.GetRoot().Warn(e.Response.Msg);
                return;
            }

            var service = ObjectFactory.GetService<PYunService>();
            e.Response = ClientSyncCommunicatorResponse.From(service.UploadParkOut(PYunConfig.AppSecret, PYunParkLeaveRequest.From(data)));
        }
    }
}
