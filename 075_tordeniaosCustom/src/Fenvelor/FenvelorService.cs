/*
 * Two WCF operations returning ResResult: UploadParkInOut sends a park ID, vehicle number,
 * picture, parking type, DateTime and int type; UploadAlarmData sends a time, content and a string
 * type.
 */
using System;
using System.ServiceModel;
using log4net;
using Newtonsoft.Json;
using tordenia.os.Util;

namespace tordenia.os.Custom.Fenvelor
{
    [ServiceContract]
    public interface FenvelorService
    {
        [OperationContract]
        ResResult UploadParkInOut(string parkId, string vehicleNumber, string picture, string parkingType, DateTime time, int type);

        [OperationContract]
        ResResult UploadAlarmData(DateTime time, string content, string type);
    }
}
