// Stand-in for the car-picture file server: its WCF operations for the two client contracts of the suite (114's, which 005's
// CarUtil uses, and 084's, which the PELVOTO site uses), each with its own data contracts, over one PictureStore.
// Only the picture operations are served; the guidance operations of the contract (LEDs, spaces, bookings) are not.
using System;
using System.Linq;
using System.ServiceModel;
using Os = tordenia.os.WSModel.FileWebServices;
using Center = ALROREN.Center.WSModel;

namespace FileServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class FileServices : tordenia.os.WSProxy.IFileWebServices, MELTERIA.WSProxy.IFileWebServices
    {
        readonly PictureStore store;
        public FileServices(PictureStore store) { this.store = store; }

        static NotSupportedException NotServed() => new NotSupportedException("the file server stand-in serves pictures only");

        // ---- 114's contract (tordenia.os.WSModel.FileWebServices) ----
        Os.ResUploadImgModel tordenia.os.WSProxy.IFileWebServices.UploadImg(byte[] ImgByte, string SavePath)
        {
            string path = store.Save(ImgByte, SavePath);
            return new Os.ResUploadImgModel { ResStatus = path == null ? 0 : 1, ResStatusDesc = path == null ? "图片保存失败" : "", ResDateTime = DateTime.Now, ImgPath = path };
        }

        void tordenia.os.WSProxy.IFileWebServices.Load() { }

        Os.ResImgPathLst tordenia.os.WSProxy.IFileWebServices.GetImg(Os.ReqImgPathLst req) =>
            new Os.ResImgPathLst { ImgPathDataLst = (req?.ImgPathLst ?? new Os.ReqImgPath[0]).Select(p => new Os.ResImgPath { ImgPathData = store.Read(p?.ImgPath) }).ToArray() };

        Os.ResImgUrlLst tordenia.os.WSProxy.IFileWebServices.GetImgUrl(Os.ReqImgPathLst req) =>
            new Os.ResImgUrlLst { ImgPathDataLst = (req?.ImgPathLst ?? new Os.ReqImgPath[0]).Select(p => new Os.ResImgUrl { ImgPathUrl = store.Url(p?.ImgPath) }).ToArray() };

        Os.ResBaseModel tordenia.os.WSProxy.IFileWebServices.UpdateLed(int arrowAspect, string ledname, string ledno, int arrowToLeft, string leftShow, string rightShow) => throw NotServed();
        Os.ResBaseModel tordenia.os.WSProxy.IFileWebServices.SetLedRemain(Os.PLS_LedInfo ledInfo) => throw NotServed();
        Os.ResBaseModel tordenia.os.WSProxy.IFileWebServices.SetParkingLightStatus(Os.PLS_ParkingLightInfo entity) => throw NotServed();
        Os.ResBaseModel tordenia.os.WSProxy.IFileWebServices.SetBookingLed(string ledNo, string firstRowText, string secondRowText) => throw NotServed();
        Os.ResUploadImgModel tordenia.os.WSProxy.IFileWebServices.GetSnap(string ParkLotNo) => throw NotServed();

        // ---- 084's contract (ALROREN.Center.WSModel) ----
        Center.ResUploadImgModel MELTERIA.WSProxy.IFileWebServices.UploadImg(byte[] ImgByte, string SavePath)
        {
            string path = store.Save(ImgByte, SavePath);
            return new Center.ResUploadImgModel { ResStatus = path == null ? 0 : 1, ResStatusDesc = path == null ? "图片保存失败" : "", ResDateTime = DateTime.Now, ImgPath = path };
        }

        void MELTERIA.WSProxy.IFileWebServices.Load() { }

        Center.ResImgPathLst MELTERIA.WSProxy.IFileWebServices.GetImg(Center.ReqImgPathLst req) =>
            new Center.ResImgPathLst { ImgPathDataLst = (req?.ImgPathLst ?? new Center.ReqImgPath[0]).Select(p => new Center.ResImgPath { ImgPathData = store.Read(p?.ImgPath) }).ToArray() };

        Center.ResImgUrlLst MELTERIA.WSProxy.IFileWebServices.GetImgUrl(Center.ReqImgPathLst req) =>
            new Center.ResImgUrlLst { ImgPathDataLst = (req?.ImgPathLst ?? new Center.ReqImgPath[0]).Select(p => new Center.ResImgUrl { ImgPathUrl = store.Url(p?.ImgPath) }).ToArray() };

        Center.ResUploadImgModel MELTERIA.WSProxy.IFileWebServices.GetSnap(string ParkLotNo) => throw NotServed();
        bool MELTERIA.WSProxy.IFileWebServices.ParkLotStatusUpdate(TordeNia.ParkLotSystem.Entity.PLS_ParkLotStatus entity) => throw NotServed();
        bool MELTERIA.WSProxy.IFileWebServices.LEDShow(string NodeIP, int NodePlace, int Num) => throw NotServed();
        bool MELTERIA.WSProxy.IFileWebServices.Today_TotalShow(int Total) => throw NotServed();
        bool MELTERIA.WSProxy.IFileWebServices.CarIn(int ParkInTotal) => throw NotServed();
        bool MELTERIA.WSProxy.IFileWebServices.CarOut(int ParkInTotal) => throw NotServed();
        bool MELTERIA.WSProxy.IFileWebServices.CalcTotal(string Area, int ParkInTotal) => throw NotServed();
        TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo[] MELTERIA.WSProxy.IFileWebServices.GetParkLotInfos(TordeNia.ParkLotSystem.Entity.PLS_ParkLotInfo condition) => throw NotServed();
        Center.ResBaseModel MELTERIA.WSProxy.IFileWebServices.SyncBookingInfo(int syncType, string parkLotNo, string licensePlate, DateTime startTime, DateTime expireTime) => throw NotServed();

        /// <summary>
        /// Hosts the service at BASE (114's contract, the console's endpoint) and BASE/center (084's contract, the site's
        /// FileServerAddress), over basicHttpBinding.
        /// </summary>
        public static ServiceHost Host(PictureStore store, string baseAddress)
        {
            var host = new ServiceHost(new FileServices(store), new Uri(baseAddress));
            // Both the message-size quota and the array-length quota are raised to 16 << 20 =
            // 16,777,216 bytes, because basicHttpBinding's defaults (65,536 bytes and 16,384 array
            // elements) would reject an uploaded picture's byte array.
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = 16 << 20, ReaderQuotas = { MaxArrayLength = 16 << 20 } };
            host.AddServiceEndpoint(typeof(tordenia.os.WSProxy.IFileWebServices), binding, "");
            host.AddServiceEndpoint(typeof(MELTERIA.WSProxy.IFileWebServices), binding, "center");
            host.Open();
            return host;
        }
    }
}
