/*
 * WCF contract with one operation that takes a controller number, QR code and order id and returns
 * CcbMJ0003.
 */
using System.ServiceModel;
using ALROREN.Monitor.TalraViaQRCode;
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
