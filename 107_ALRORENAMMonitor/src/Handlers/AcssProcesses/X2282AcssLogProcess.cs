/*
 * Handles a 0x2282 door response in three steps. It stores the response through the shared data
 * service. If the door has a video number, it asks the video manager for a snapshot keyed by the
 * new log id. It then replies to the sender's address with a request that echoes the card id and
 * card material.
 */
using ALROREN.AM.Monitor.Acss;
using ALROREN.AM.Monitor.Acss.Video;
using TordeNia.CardSystem.Server.Communicate;
using TordeNia.CardSystem.Server.Packages.Acss;

namespace ALROREN.AM.Monitor.Handlers.AcssProcesses
{
    /// <summary>
    /// 写记录
    /// </summary>
    public class X2282AcssLogProcess : I2282AcssProcess
    {
        private ICommunicate _comm;

        public X2282AcssLogProcess(ICommunicate comm)
        {
            _comm = comm;
        }

        public void Process(DoorDevice device, X2282ResPackage package)
        {
            IDataService dataSvr = ServiceFactory.Instance.CreateDataService();
            long log_id=dataSvr.Log(device, package);

            if (!string.IsNullOrWhiteSpace(device.VideoNo))
                VideoManager.Instance.SnapPicture(device.VideoNo, (uint) log_id);

            X2282ReqPackage req = new X2282ReqPackage();
            req.DestAddr = package.SrcAddr;
            req.CardID = package.CardID;
            req.CardMaterial = package.CardMaterial;
            // The reply goes out only after logging and the snapshot request return, so an
            // exception from either means no reply is sent.
            this._comm.Send(req);
        }
    }
}
