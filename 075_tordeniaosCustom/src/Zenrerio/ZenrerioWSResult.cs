/*
 * Base result for web-service replies, holding resultCode as Status and msg as ErrorCode. The
 * KnownType list lets DataContract serialization accept the listed derived results, including the
 * Eltelix ones, wherever this base type is declared.
 */
using System.Runtime.Serialization;

namespace tordenia.os.Custom.Zenrerio
{
    [DataContract]
    [KnownType(typeof(ZenrerioDownUIDWSResult))]
    [KnownType(typeof(ZenrerioUploadCheckRecordWSResult))]
    [KnownType(typeof(ZenrerioUploadHeartbeatWSResult))]
    [KnownType(typeof(ZenrerioGetDeparturePayInfoResult))]
    [KnownType(typeof(ZenrerioGetPayResultWSResult))]
    [KnownType(typeof(Eltelix.EltelixGetPayResultWSResult))]
    [KnownType(typeof(Eltelix.EltelixCheckDailyBillResp))]
    public class ZenrerioWSResult
    {
        public const string STATUS_SUCCESS = "200";

        public const string STATUS_FAILED = "500";

        private string status;
        [DataMember(Name = "resultCode")]
        public string Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// ErrorCode holds the msg text whatever the result, including success messages.
        /// </summary>
        private string errorCode;
        [DataMember(Name="msg")]
        public virtual string ErrorCode
        {
            get { return errorCode; }
            set { errorCode = value; }
        }

        public ZenrerioWSResult()
        {
        }

        public ZenrerioWSResult(string status, string errorCode)
        {
            this.Status = status;
            this.ErrorCode = errorCode;
        }

        /// <summary>
        /// Maps only the exact string "200" to 0. Anything else, including null or "200 " with a
        /// trailing space as in the pay-result sample, maps to 1, and ErrorCode is passed as the
        /// message.
        /// </summary>
        public tordenia.os.Util.ResResult ToResResult()
        {
            return new tordenia.os.Util.ResResult(Status == STATUS_SUCCESS ? 0 : 1, ErrorCode);
        }
    }
}
