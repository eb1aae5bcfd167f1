/*
 * Single-operation WCF contract that uploads one in/out record per call, with appKey and secretKey
 * passed as ordinary arguments next to the record fields.
 */
using System;
using System.ServiceModel;
using tordenia.os.Util;

namespace tordenia.os.Custom.Selrevan
{
    [ServiceContract]
    public interface SelrevanService
    {
        [OperationContract]
        ResResult UploadParkInOut(string appKey,string secretKey,int namespaceId,string parkId,string sendNo, string parkSerialNo, string plateNo, int plateType, int inoutFlag, DateTime time, int chargeType,string channel);
    }
}
