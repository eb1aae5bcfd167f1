/*
 * WCF contract for the Telaidian exchange: fetching a token, pushing charging orders and park-out
 * records, plus standalone encrypt, decrypt and sign helpers. Each call receives its key, iv and
 * md5Key as arguments.
 */
using System.ServiceModel;

namespace tordenia.os.CATone.Charging.Telaidian
{
    [ServiceContract]
    public interface TelaidianService
    {
        [OperationContract]
        TelaidianAccessToken GetToken(string operatorID,string operatorSecret,string key,string iv,string md5Key);
        [OperationContract]
        TelaidianResponse PushChargingOrder(TelaidianResquest model,string key, string iv, string md5Key);
        /// <summary>
        /// The only push that also takes an operator id alongside the record.
        /// </summary>
        [OperationContract]
        TelaidianCarRecordPushResult PushParkOut(string operatorId, TelaidianCarRecord model,string key, string iv, string md5Key);
        [OperationContract]
        string DecryptData(string data, string key, string iv);
        [OperationContract]
        string EncryptData(string data, string key, string iv);
        [OperationContract]
        string Sign(string data, string key);
    }
}
