using System.ServiceModel;
using CA.Entity.Log;
using ALROREN.Monitor.TalraViaQRCode;
using ALROREN.Monitor.Models.Device;
using ALROREN.Monitor.Models.Device.Acss;
using TordeNia.CardSystem.Server.Packages;
using Newtonsoft.Json;

namespace ALROREN.Monitor.Services.Ccb
{
    [ServiceContract]
    public interface ICcbService
    {
        [OperationContract]
        CcbMJ0003 DiningCodeB2C(string controllerNo, string qrCode,string orderId);
    }
}
